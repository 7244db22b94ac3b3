/*
 * Holds one DataTable for each category that DadosExcel lists, leaving out the inconsistencies. No
 * table is created here, so each property stays null until a caller assigns it.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System.Data;

    public class DadosValidar
    {
        #region Properties

        public DataTable dtClientes { get; set; }

        public DataTable dtServicosMensais { get; set; }

        public DataTable dtProdutos { get; set; }

        public DataTable dtContasReceber { get; set; }

        public DataTable dtContasPagar { get; set; }

        public DataTable dtChaves { get; set; }

        public DataTable dtProdutosInstalados { get; set; }

        public DataTable dtVeiculosGR { get; set; }

        public DataTable dtChipsGPRS { get; set; }

        public DataTable dtRastreadores { get; set; }

        public DataTable dtPessoasContatos { get; set; }

        public DataTable dtSACQuestoes { get; set; }

        /// <summary>
        /// Named ServicosMensaisVeic here, unlike ServicosMensaisVeiculo in DadosExcel.
        /// </summary>
        public DataTable dtServicosMensaisVeic { get; set; }

        #endregion
    }
}
