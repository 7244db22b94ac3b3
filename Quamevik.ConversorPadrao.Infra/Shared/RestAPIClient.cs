/*
 * Sends RestSharp requests to a base address and turns any response other than 200 into an
 * Exception with a readable message. ExecutarRequest reads the body as a ResultadoPadrao envelope
 * and converts its Data to T, while Download hands back the raw response. Error text comes from
 * the envelope's Error field when it can be read, and otherwise from the raw body or the status
 * line.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using RestSharp;
using System.Text;
using Quamevik.ConversorPadrao.Domain.Models.ApiModels;
using System.Linq;

namespace Quamevik.ConversorPadrao.Infra.Shared
{
    public class RestAPIClient
    {
        public static T ExecutarRequest<T>(string urlRepositorio, IRestRequest request)
        {
            if (string.IsNullOrWhiteSpace(urlRepositorio))
                throw new Exception("Endereço do repositório não informado.\nVerifique as configurações.");

            var client = new RestClient(new Uri(urlRepositorio));

            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // RestSharp reports status 0 when no HTTP response arrived, such as after a
                // refused connection or a DNS failure.
                if (response.StatusCode == 0)
                    throw new Exception("Não foi possivel se conectar ao servidor remoto.");

                // A BadRequest, or any other status that has a body, goes to the envelope parser;
                // only a status other than 400 with an empty body gets the status line.
                if (response.StatusCode != HttpStatusCode.BadRequest && response.RawBytes.Length == 0)
                    throw new Exception(ObterMensagemErroRequest(response));
                else
                    throw new Exception(ObterErroBadRequest(response));
            }

            var result = JsonConvert.DeserializeObject<ResultadoPadrao>(response.Content);

            // Data is turned back into JSON text with ToString and then parsed a second time as T.
            return JsonConvert.DeserializeObject<T>(result.Data.ToString());
        }

        /// <summary>
        /// Applies the same status checks as ExecutarRequest but leaves the body to the caller, for
        /// example as RawBytes.
        /// </summary>
        public static IRestResponse Download(string urlRepositorio, IRestRequest request)
        {
            if (string.IsNullOrWhiteSpace(urlRepositorio))
                throw new Exception("Endereço do repositório não informado.\nVerifique as configurações.");

            var client = new RestClient(new Uri(urlRepositorio));

            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (response.StatusCode == 0)
                    throw new Exception("Não foi possivel se conectar ao servidor remoto.");

                if (response.StatusCode != HttpStatusCode.BadRequest && response.RawBytes.Length == 0)
                    throw new Exception(ObterMensagemErroRequest(response));
                else
                    throw new Exception(ObterErroBadRequest(response));
            }

            return response;
        }

        public static string ObterMensagemErroRequest(IRestResponse response)
        {
            if (response.RawBytes.Length > 0)
            {
                return Encoding.UTF8.GetString(response.RawBytes, 0, response.RawBytes.Length);
            }
            else
            {
                // A 404 with no body typically gives "NotFound - Not Found".
                return string.Format("{0} - {1}", response.StatusCode, response.StatusDescription);
            }
        }

        private static string ObterErroBadRequest(IRestResponse response)
        {
            var json = JsonConvert.DeserializeObject<ResultadoPadrao>(response.Content);

            // An empty body gives no result to read: the status code and description are reported.
            return json != null ? ObterMensagemErro(json) : ObterMensagemErroRequest(response);
        }

        public static string ObterMensagemErro(ResultadoPadrao resultado)
        {
            var mensagemErro = string.Empty;

            try
            {
                // Error is read as a JSON array of NotificacaoErro, and two entries give two
                // lines. If Error is null or is not such an array, the parse throws and the raw
                // Error text is returned instead.
                var notificacoesErros = JsonConvert.DeserializeObject<NotificacaoErro[]>(resultado.Error?.ToString());
                mensagemErro = string.Join("\n", notificacoesErros.Select(x => x.ToString()));
            }
            catch
            {
                mensagemErro = resultado.Error;
            }

            return mensagemErro;
        }
    }
}
