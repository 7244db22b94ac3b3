/*
 * JSON authentication result in which 'token' maps to AccessToken and 'expireIn' to Expires, a
 * nullable decimal. Both have private setters, so only a constructor or the serializer fills them.
 */
using Newtonsoft.Json;

namespace Quamevik.ConversorPadrao.Domain.Models.ApiModels
{  
    public class ResultadoAutenticacao
    {
        public ResultadoAutenticacao(string accessToken, decimal? expires)
        {
            AccessToken = accessToken;
            Expires = expires;
        }

        protected ResultadoAutenticacao() { }

        /// <summary>
        /// Token JWT
        /// </summary>
        [JsonProperty("token")]
        public string AccessToken { get; private set; }

        /// <summary>
        /// Tempo total em segundos do token
        /// </summary>
        [JsonProperty("expireIn")]
        public decimal? Expires { get; private set; }
    }
}
