/*
 * Holds a client's contract state: signed and released flags, the user, and the print and
 * signature timestamps.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System;

    public class ClientesContratos
    {
        #region Properties

        public string CodCliente { get; set; }

        public bool Assinado { get; set; }

        public bool Liberado { get; set; }

        public string Usuario { get; set; }

        public DateTime Impressao { get; set; }

        public DateTime Assinatura { get; set; }

        #endregion
    }
}
