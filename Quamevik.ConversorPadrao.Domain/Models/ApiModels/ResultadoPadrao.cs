using Newtonsoft.Json;

namespace Quamevik.ConversorPadrao.Domain.Models.ApiModels
{
    /// <summary>
    /// Classe de retorno padrão
    /// </summary>
    public class ResultadoPadrao
    {
        /// <summary>
        /// Retorno para o controle de sucesso da api.
        /// </summary>
        [JsonProperty("sucess")]
        public bool Success { get; private set; } = default;
        /// <summary>
        /// Dados de retorno após requisição.
        /// </summary>
        [JsonProperty("data")]
        public object Data { get; private set; } = default;
        /// <summary>
        /// Erro encontrado durante solicitação.
        /// </summary>
        [JsonProperty("message")]
        public string Error { get; private set; } = default;
    }
}
