/*
 * Holds a company's id and its trade and corporate names as plain public fields.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class CompaniesSigma
    {
        #region Public Fields

        public string id;

        public string tradeName;

        public string companyName;

        #endregion
    }
}
