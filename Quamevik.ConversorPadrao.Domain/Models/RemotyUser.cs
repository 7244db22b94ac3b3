/*
 * Holds one user as public fields rather than properties, all strings except idUser. Any
 * name-based mapping must match these exact lower-camel spellings.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class RemotyUser
    {
        public int idUser;
        public string nmUser;
        public string nmResponsible;
        public string nmEmail;
        public string nmPhone;
        public string nmPhone2;
        public string nmCnpj;
        public string nmStreet;
        public string nrNumber;
        public string nmDistrict;
        public string nmCity;
        public string nmUf;
        public string nmPostalCode;
        public string nmComplement;
    }
}
