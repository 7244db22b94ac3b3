/*
 * Maps a JSON list of SIGMA accounts for deserialization with Newtonsoft.Json.
 * ContentAccountsSigma reads the "content" array into AccountSigma items. Each AccountSigma nests
 * an AddressSigma for its main address, another for its charging address, and a list of
 * partitions. Most values, ids and dates included, are kept as strings, so no parsing or format
 * check happens here.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System.Collections.Generic;

    using Newtonsoft.Json;

    public class ContentAccountsSigma
    {
        #region Properties

        /// <summary>
        /// Starts as an empty list, so a payload with no "content" key leaves it empty rather than
        /// null.
        /// </summary>
        [JsonProperty("content")]
        public IEnumerable<AccountSigma> ContentAccounts { get; set; } = new List<AccountSigma>();

        #endregion
    }

    public class AccountSigma
    {
        #region Public Fields

        /// <summary>
        /// These public fields are filled by name from the JSON, since Newtonsoft.Json binds public
        /// fields as well as properties.
        /// </summary>
        public string accountCode;

        public string activityBranchId;

        public AddressSigma address;

        public string alarmPanelId;

        public string alarmPanelLocation;

        public string answer;

        public string answerCoercion;

        public AddressSigma chargingAddress;

        public string clientId;

        public string companyId;

        public string contract;

        public string corporateName;

        public bool customDataEnabled;

        public string email;

        public bool enabled;

        public string federalRegistration;

        public string id;

        public string installerId;

        public string lastEmmitedX1Date;

        public string lastEventReceptionDate;

        public string localObservations;

        public string nextel;

        /// <summary>
        /// Left null when the JSON has no partitions, unlike the list in ContentAccountsSigma,
        /// which is created up front.
        /// </summary>
        public List<PartitionSigma> partitions;

        public string personType;

        public string phone01;

        public string phone02;

        public string placeObservation;

        public string placesReferences;

        public string question;

        public string registerDate;

        public string responsible;

        public string responsibleEmail;

        public string route2Id;

        public string routeId;

        public string sellerId;

        public string tradeName;

        public string website;

        #endregion

        #region Properties

        public bool Last { get; set; }

        #endregion
    }

    public class AddressSigma
    {
        public string additionalAddressInformation;

        public string cityDescription;

        public string cityId;

        public string countryId;

        public string countryDescription;

        public string districtDescription;

        public string districtId;

        public string number;

        public string stateDescription;

        public string stateId;

        public string street;

        public string zipCode;
    }
}
