using Newtonsoft.Json;

namespace Quamevik.ConversorPadrao.Domain.Models.ApiModels
{
    /// <summary>
    /// Validation message from the API; both members are set only by deserialization through their
    /// JSON keys.
    /// </summary>
    public class NotificacaoErro
    {

        /// <summary>
        /// Propriedade alvo da validação
        /// </summary>
        [JsonProperty("key")]
        public string Property { get; private set; }

        /// <summary>
        /// Mensagem de validação
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; private set; }

        /// <summary>
        /// Renders as "Property: Message", for example "placa: obrigatória".
        /// </summary>
        public override string ToString() { return Property + ": " + Message; }
    }
}
