namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// A correction entry for a client's rented product, with quantity, modality and who was
    /// responsible.
    /// </summary>
    public class CorrigeLocados
    {
        /// <summary>
        /// Campo da Data
        /// </summary>
        public DateTime Data { get; set; }

        /// <summary>
        /// Campo do Código do Cliente
        /// </summary>
        public string CodCliente { get; set; }

        /// <summary>
        /// Campo do Código do Produto
        /// </summary>
        public long CodProduto { get; set; }
        /// <summary>
        /// Campo da Modalidade
        /// </summary>
        public string Modalidade { get; set; }

        /// <summary>
        /// Campo do Responsável
        /// </summary>
        public string Responsavel { get; set; }

        /// <summary>
        /// Campo da Quantidade
        /// </summary>
        public decimal Quantidade { get; set; }

        /// <summary>
        /// Identifies the migration run that produced this correction. It defaults to 0.
        /// </summary>
        public int CodMigracao { get; set; }
    }
}
