/*
 * Records one history entry for a client: when it happened, the reason and the user.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System;

    public class ClientesHistorico
    {
        #region Properties

        public string CodCliente { get; set; }

        public DateTime Data { get; set; }

        public string Motivo { get; set; }

        public string Usuario { get; set; }

        #endregion
    }
}
