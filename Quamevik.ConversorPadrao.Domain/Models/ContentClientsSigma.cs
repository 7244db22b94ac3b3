/*
 * Maps the "content" array of a SIGMA client list from JSON into ClientSigma items, which reuse
 * AddressSigma for both the main and charging addresses.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System.Collections.Generic;

    using Newtonsoft.Json;

    public class ContentClientsSigma
    {
        #region Properties

        [JsonProperty("content")]
        public IEnumerable<ClientSigma> Content { get; set; } = new List<ClientSigma>();

        #endregion
    }

    public class ClientSigma
    {
        #region Public Fields

        public AddressSigma address;

        public AddressSigma chargingAddress;

        public string corporateName;

        public string email;

        public bool enabled;

        public string federalRegistration;

        public string id;

        public int masterCompanyId;

        public string nextel;

        public string personType;

        public string phone01;

        public string phone02;

        public string tradeName;

        public string website;

        #endregion

        #region Properties

        /// <summary>
        /// Starts as an empty string rather than null, and it is a separate member from the
        /// lowercase id field, so JSON that fills id leaves it unchanged.
        /// </summary>
        public string ClientId { get; set; } = string.Empty;

        public bool Last { get; set; }
        #endregion
    }
}
