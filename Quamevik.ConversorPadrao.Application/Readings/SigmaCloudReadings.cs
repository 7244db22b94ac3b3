/*
 * Reads every client, or every account, of one Sigma Cloud company by paging through the account
 * search endpoint with a bearer token. The URL and token are read once before the loop. Each pass
 * checks the API validation, requests the current page, deserializes it, appends its entries and
 * moves on to the next page. Paging stops once no entry of the page just read has Last set to
 * false. A non-OK response or any error ends the read with an exception, so no partial list is
 * returned.
 */
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Models;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Quamevik.ConversorPadrao.Application.Readings
{
    public class SigmaCloudReadings
    {
        #region Get Sigma Cloud Clients/Accounts  

        /// <summary>
        ///     Lê clientes cadastrados na API Sigma Cloud
        /// </summary>
        public static List<ClientSigma> GetClientsSigmaCloud(int companyId)
        {
            ContentClientsSigma contentClientSigma = new ContentClientsSigma();
            List<ClientSigma> listSigmaClient = new List<ClientSigma>();

            string urlSigmaCloud = SigmaCloudAccessor.GetUrlSigmaCloud();
            string sigmaToken = SigmaCloudAccessor.GetTokenSigmaCloud();

            // Pages are numbered from 1.
            int page = 1;

            do
            {
                try
                {
                    if (SigmaCloudAccessor.GetSigmaCloudApiValidation())
                    {
                        RestClient sigmaCloudClient = new RestClient(urlSigmaCloud);
                        IRestRequest restRequestSigma = new RestRequest($"/v4/accounts/search?companyId={companyId}&page={page}")
                                                    .AddHeader("Content-type", "application/json")
                                                    .AddHeader("Authorization", "Bearer " + sigmaToken);

                        IRestResponse contentClient = sigmaCloudClient.Get(restRequestSigma);

                        if (contentClient.StatusCode == HttpStatusCode.OK)
                        {
                            contentClientSigma = JsonConvert.DeserializeObject<ContentClientsSigma>(contentClient.Content);
                            listSigmaClient.AddRange(contentClientSigma.Content);
                            // The page number advances only after a successful response, so the
                            // next pass asks for the following page.
                            page++;
                        }
                        else
                            throw new Exception("Consulta de Clientes na API não abteve sucesso!\r\n\r\nRetorno da API:\r\n" + contentClient.Content);
                    }
                }
                catch (Exception e)
                {
                    // The error is wrapped with this prefix, which ends the whole read at the
                    // first failing page.
                    throw new Exception("Erro ao realizar leitura de Clientes na API Sigma Cloud!\r\n" + e.Message);
                }
            } while (contentClientSigma.Content.Any(x => x.Last.Equals(false)));

            return listSigmaClient;
        }

        /// <summary>
        ///     Lê chaves cadastrados na API Sigma Cloud
        /// </summary>
        public static List<AccountSigma> GetAccountsSigmaCloud(int companyId)
        {
            ContentAccountsSigma contentAccountSigma = new ContentAccountsSigma();
            List<AccountSigma> listSigmaAccount = new List<AccountSigma>();

            string urlSigmaCloud = SigmaCloudAccessor.GetUrlSigmaCloud();
            string sigmaToken = SigmaCloudAccessor.GetTokenSigmaCloud();

            int page = 1;

            do
            {
                try
                {
                    if (SigmaCloudAccessor.GetSigmaCloudApiValidation())
                    {
                        RestClient sigmaCloudClient = new RestClient(urlSigmaCloud);
                        // Uses the same search endpoint and paging as the client read, but
                        // deserializes into the account content type.
                        IRestRequest restRequestSigma = new RestRequest($"/v4/accounts/search?companyId={companyId}&page={page}")
                                                    .AddHeader("Content-type", "application/json")
                                                    .AddHeader("Authorization", "Bearer " + sigmaToken);

                        IRestResponse contentKey = sigmaCloudClient.Get(restRequestSigma);

                        if (contentKey.StatusCode == HttpStatusCode.OK)
                        {
                            contentAccountSigma = JsonConvert.DeserializeObject<ContentAccountsSigma>(contentKey.Content);
                            listSigmaAccount.AddRange(contentAccountSigma.ContentAccounts);
                            page++;
                        }
                        else
                            throw new Exception("Consulta de Chaves na API não abteve sucesso!\r\n\r\nRetorno da API:\r\n" + contentKey.Content);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Erro ao realizar leitura de Chaves na API Sigma Cloud!\r\n" + e.Message);
                }
            } while (contentAccountSigma.ContentAccounts.Any(x => x.Last.Equals(false)));

            return listSigmaAccount;
        }

        #endregion
    }
}
