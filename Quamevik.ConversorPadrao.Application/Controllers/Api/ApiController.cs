using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Models;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Quamevik.ConversorPadrao.Application.Controllers.Api
{
    /// <summary>
    /// Valida as credenciais das APIs dos sistemas legados antes da conversão.
    /// </summary>
    public class ApiController
    {
        /// <summary>
        /// Lista as empresas do Sigma Cloud que o token alcança; falso quando a API recusa o token.
        /// </summary>
        public (bool, List<CompaniesSigma>) VerifyApiSigmaCloud(string token)
        {
            var client = new RestClient(SigmaCloudAccessor.GetUrlSigmaCloud());
            var request = new RestRequest("/v4/companies")
                .AddHeader("Content-type", "application/json")
                .AddHeader("Authorization", "Bearer " + token);

            IRestResponse response = client.Get(request);

            if (response.StatusCode != HttpStatusCode.OK)
                return (false, new List<CompaniesSigma>());

            return (true, JsonConvert.DeserializeObject<List<CompaniesSigma>>(response.Content));
        }

        /// <summary>
        /// Lista as empresas do servidor Moni (ERP ou integração) com o usuário e a senha
        /// informados; falso quando o servidor não responde ou recusa o login.
        /// </summary>
        public (List<EmpresaMoni>, bool) VerificaApiMoni(string servidor, string usuario, string senha, bool integracao)
        {
            var client = new RestClient(servidor + "/ListarEmpresas");
            var request = new RestRequest(Method.POST)
                .AddHeader("Content-type", "application/json")
                .AddHeader("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha)));

            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
                return (new List<EmpresaMoni>(), false);

            return (JsonConvert.DeserializeObject<List<EmpresaMoni>>(response.Content), true);
        }

        /// <summary>
        /// Verdadeiro quando a API do Remoty aceita o token (idResult 1).
        /// </summary>
        public bool VerifyApiRemoty(string token, string url)
        {
            var client = new RestClient(url);
            var request = new RestRequest("/v1/user")
                .AddHeader("Content-type", "application/json")
                .AddHeader("Authorization", token);

            IRestResponse response = client.Get(request);

            if (response.StatusCode != HttpStatusCode.OK)
                return false;

            return (int?)JObject.Parse(response.Content).SelectToken("idResult") == 1;
        }
    }
}
