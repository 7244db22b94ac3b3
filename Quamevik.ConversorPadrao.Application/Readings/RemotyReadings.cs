/*
 * Reads the users and the equipment registered in the Remoty API and maps each JSON record to a
 * model. Both reads follow the same path: check the API validation flag, send a GET with the
 * stored URL and token, require HTTP 200 OK and then an idResult of 1, and copy the fields of each
 * record with SelectToken paths. If the validation flag is false, no request is made and an empty
 * list is returned. Any failure is thrown with the API's reply and wrapped once more, so the
 * caller receives no partial list.
 */
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Models;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;

namespace Quamevik.ConversorPadrao.Application.Readings
{
    public class RemotyReadings
    {
        #region Get Remoty Users/Equipments  

        /// <summary>
        ///     Lê usuários cadastrados na API Remoty
        /// </summary>
        public static List<RemotyUser> GetUsersRemoty()
        {
            RemotyUser remotyUser;
            List<RemotyUser> listRemotyUser = new List<RemotyUser>();

            try
            {
                // When the validation check is false, the method skips the request and returns the
                // empty list created above.
                if (RemotyAccessor.GetRemotyApiValidation())
                {
                    string remotyToken = RemotyAccessor.GetTokenRemoty();

                    var clientRemoty = new RestClient(RemotyAccessor.GetUrlRemoty());
                    var requestRemoty = new RestRequest("/v1/user");
                    requestRemoty.AddHeader("Content-type", "application/json");
                    // The token is sent in the Authorization header as it is, with no scheme
                    // prefix.
                    requestRemoty.AddHeader("Authorization", remotyToken);

                    IRestResponse contentUser = clientRemoty.Get(requestRemoty);

                    // Any status other than 200 OK throws, using the raw response body as the API
                    // return.
                    if (contentUser.StatusCode == HttpStatusCode.OK)
                    {
                        JObject responseUser = JObject.Parse(contentUser.Content);

                        // An idResult of 1 means success; any other value throws with the API's
                        // "result" text, and a missing idResult makes this line throw, which the
                        // outer catch also wraps.
                        if (Convert.ToInt32(responseUser.GetValue("idResult").ToString()) == 1)
                        {
                            var users = JArray.Parse(responseUser.GetValue("users").ToString());
                            foreach (var user in users)
                            {
                                remotyUser = new RemotyUser();

                                // The explicit int cast throws when idUser is missing, while the
                                // string casts give null for missing fields, so only the numeric
                                // id is required in each record.
                                remotyUser.idUser = ((int)user.SelectToken("idUser"));
                                remotyUser.nmUser = ((string)user.SelectToken("nmUser"));
                                remotyUser.nmResponsible = ((string)user.SelectToken("nmResponsible"));
                                remotyUser.nmEmail = ((string)user.SelectToken("nmEmail"));
                                remotyUser.nmPhone = ((string)user.SelectToken("nmPhone"));
                                remotyUser.nmPhone2 = ((string)user.SelectToken("nmPhone2"));
                                remotyUser.nmCnpj = ((string)user.SelectToken("nmCnpj"));
                                // Dotted paths read nested objects: the address fields come from
                                // "locale", and the city and state come from "locale.city".
                                remotyUser.nmStreet = ((string)user.SelectToken("locale.nmStreet"));
                                remotyUser.nrNumber = ((string)user.SelectToken("locale.nrNumber"));
                                remotyUser.nmDistrict = ((string)user.SelectToken("locale.nmDistrict"));
                                remotyUser.nmCity = ((string)user.SelectToken("locale.city.nmCity"));
                                remotyUser.nmUf = ((string)user.SelectToken("locale.city.nmUf"));
                                remotyUser.nmPostalCode = ((string)user.SelectToken("locale.nmPostalCode"));
                                remotyUser.nmComplement = ((string)user.SelectToken("locale.nmComplement"));

                                listRemotyUser.Add(remotyUser);
                            }
                        }
                        else
                            throw new Exception("Consulta de Clientes na API não obteve sucesso!\r\n\r\nRetorno da API:\r\n" + responseUser.GetValue("result").ToString());
                    }
                    else
                        throw new Exception("Consulta de Clientes na API não obteve sucesso!\r\n\r\nRetorno da API:\r\n" + contentUser.Content);
                }
            }
            catch (Exception e)
            {
                // Every error inside the try, including the two thrown above, is wrapped once
                // more, so the message starts with this prefix followed by the inner one.
                throw new Exception("Erro ao realizar leitura de Clientes na API Remoty!\r\n" + e.Message);
            }

            return listRemotyUser;
        }

        /// <summary>
        ///     Lê equipamentos cadastrados na API Remoty
        /// </summary>
        public static List<RemotyEquipment> GetEquipmentsRemoty()
        {
            RemotyEquipment remotyKey;
            List<RemotyEquipment> listRemotyKey = new List<RemotyEquipment>();

            try
            {
                if (RemotyAccessor.GetRemotyApiValidation())
                {
                    string remotyToken = RemotyAccessor.GetTokenRemoty();

                    RestClient clientRemoty = new RestClient(RemotyAccessor.GetUrlRemoty());
                    // Same request as the user read, with the headers added fluently.
                    IRestRequest requestRemoty = new RestRequest($"/v1/equipment")
                                        .AddHeader("Content-type", "application/json")
                                        .AddHeader("Authorization", remotyToken);

                    IRestResponse contentKey = clientRemoty.Get(requestRemoty);

                    if (contentKey.StatusCode == HttpStatusCode.OK)
                    {
                        JObject responseKey = JObject.Parse(contentKey.Content);

                        if (Convert.ToInt32(responseKey.GetValue("idResult").ToString()) == 1)
                        {
                            var keys = JArray.Parse(responseKey.GetValue("equipments").ToString());
                            foreach (var key in keys)
                            {
                                remotyKey = new RemotyEquipment();

                                // The user id comes from the nested user object; a missing user id
                                // or equipment id throws.
                                remotyKey.idUser = ((int)key.SelectToken("user.idUser"));
                                remotyKey.idEquipment = ((int)key.SelectToken("idEquipment"));
                                remotyKey.nmAccount = ((string)key.SelectToken("nmAccount"));
                                // Only the first entry of the partitions array is read; if there
                                // is none, the partition is null.
                                remotyKey.nmPartition = ((string)key.SelectToken("partitions.[0].nmPartition"));

                                listRemotyKey.Add(remotyKey);
                            }
                        }
                        else
                            throw new Exception("Consulta de Chaves na API não obteve sucesso!\r\n\r\nRetorno da API:\r\n" + responseKey.GetValue("result").ToString());
                    }
                    else
                        throw new Exception("Consulta de Chaves na API não obteve sucesso!\r\n\r\nRetorno da API:\r\n" + contentKey.Content);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar leitura de Chaves na API Remoty!\r\n" + e.Message);
            }

            return listRemotyKey;
        }

        #endregion
    }
}
