/*
 * Holds two boolean flags for one client, keyed by a client code kept as text.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ClientesGR
    {
        #region Properties

        public string CodCliente { get; set; }

        public bool UsaGR { get; set; }

        public bool PossuiParticulares { get; set; }

        #endregion
    }
}
