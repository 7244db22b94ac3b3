/*
 * Describes one extra service billed to a client, with its value, quantity, total discount and a
 * migration code.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System;

    public class ClientesServicosAdicionais
    {
        #region Properties

        /// <summary>
        /// Unlike the other client tables here, the client code is numeric rather than text.
        /// </summary>
        public long CodCliente { get; set; }

        public long CodServico { get; set; }

        public decimal ValorServico { get; set; }

        public bool Manutencao { get; set; }

        public string Observacoes { get; set; }

        public DateTime DataCadastro { get; set; }

        public decimal Quantidade { get; set; }

        public decimal DescontoTotal { get; set; }

        public int CodMigracao { get; set; }

        #endregion
    }
}
