/*
 * Reads the clients of one company from the Moni web API. A POST to ListarClientes returns the
 * list, then each entry is fetched in detail through ConsultarCliente and, when asked, gets its
 * contacts from a SQL query sent to a second server. Every request carries the same Basic
 * authorization header, built from the accessor's user and password. If the accessor is not
 * validated, nothing is requested and an empty list is returned. A failed list or detail request
 * aborts the whole read, while a failed contacts query only leaves that client without contacts.
 */
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Quamevik.ConversorPadrao.Application.Readings
{
    public class MoniReadings
    {
        public static List<ClienteMoni> GetClientesMoni(int empresa, bool buscarContatos)
        {
            var clientsList = new List<Domain.Models.ClienteMoni>();

            try
            {
                if (MoniAccessor.IsValidated)
                {
                    // The Basic authentication value is the text user:password encoded as UTF-8
                    // and then as base64.
                    var base64encodedText = ("Basic " + Convert.ToBase64String(ASCIIEncoding.UTF8.GetBytes(MoniAccessor.UsuarioMoni + ":" + MoniAccessor.SenhaMoni)));
                    // For empresa 5 the body is {"CodigoEmpresa":5}, parsed into a JObject so it
                    // is sent as JSON.
                    var body = (JsonConvert.DeserializeObject<JObject>("{\"CodigoEmpresa\":" + empresa + "}"));

                    var client = new RestClient(MoniAccessor.ServidorMoni + "/ListarClientes");
                    var request = new RestRequest("");

                    request.AddHeader("Content-Type", "application/json");
                    request.AddParameter("application/json", body, ParameterType.RequestBody);
                    request.AddHeader("Authorization", base64encodedText);
                    IRestResponse response = client.Post(request);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        var listaClientes = JsonConvert.DeserializeObject<List<Domain.Models.ClienteMoni>>(response.Content);

                        foreach (var cliente in listaClientes)
                        {
                            // The client is rebuilt on each pass because the contacts step below
                            // points client, request and response at the other server.
                            client = new RestClient(MoniAccessor.ServidorMoni + "/ConsultarCliente");
                            request = new RestRequest();
                            request.AddHeader("Content-type", "application/json");
                            request.AddParameter("application/json", "{\"CodigoCliente\": " + cliente.CodigoCliente + "}", ParameterType.RequestBody);
                            request.AddHeader("Authorization", base64encodedText);
                            response = client.Post(request);

                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                Domain.Models.ClienteMoni c = JsonConvert.DeserializeObject<ClienteMoni>(response.Content);
                                // The list entry's code replaces whatever the detail response
                                // held, so each result keeps the code it was queried with, which
                                // the contacts query then uses.
                                c.CodigoCliente = cliente.CodigoCliente;


                                if (buscarContatos && MoniAccessor.IsValidatedInt)
                                {
                                    // The phone is the area code cast to at most 2 characters
                                    // followed by the number cast to at most 10, with missing
                                    // parts replaced by 0.
                                    var sqlCliente = string.Format(@"
                                        Select
                                            Nome,
                                            (Cast(Coalesce(DDDCelular,0) As Varchar(2)) || Cast(Coalesce(Celular,0) As Varchar(10))) As Celular,
                                            Email,
                                            Nascimento,
                                            Observacao
                                        From
                                            ClientesImoveisMoradores
                                        Where
                                            Cliente = {0}
                                    ", c.CodigoCliente);

                                    client = new RestClient(MoniAccessor.ServidorMoniInt);
                                    request = new RestRequest("/LerDados");
                                    request.AddHeader("Content-type", "application/json");
                                    request.AddParameter("application/json", "{\"Comando\": \"" + sqlCliente + "\"}", ParameterType.RequestBody);
                                    request.AddHeader("Authorization", base64encodedText);
                                    response = client.Post(request);

                                    // The server can answer 200 with an error object or a single
                                    // no-records row, so both are excluded; in those cases
                                    // Contatos keeps the value it got from the detail
                                    // deserialization.
                                    if (response.StatusCode == HttpStatusCode.OK && !response.Content.StartsWith("{\"Erro\":") && !response.Content.Equals("[{\"Resultado\":\"Sem\\u0020registros\"}]"))
                                    {
                                        c.Contatos = JsonConvert.DeserializeObject<List<ContatoMoni>>(response.Content);
                                    }
                                }

                                clientsList.Add(c);
                            }
                            else
                            {
                                // Throwing here discards every client already collected.
                                throw new Exception("Consulta de Clientes na API não abteve sucesso!\r\n\r\nRetorno da API:\r\n" + response.Content);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Consulta de Clientes na API não abteve sucesso!\r\n\r\nRetorno da API:\r\n" + response.Content);
                    }
                }

                return clientsList;
            }
            catch (Exception e)
            {
                // Wraps every failure, including the two API errors above, under a message naming
                // the Moni read.
                throw new Exception("Erro ao realizar leitura de Clientes na API Moni!\r\n" + e.Message);
            }
        }
    }
}
