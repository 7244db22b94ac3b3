/*
 * Holds one typed list per data category plus a list of inconsistencies. Every list is created
 * empty together with the instance. ObterQuantidadeDados turns the category lists into a single
 * total.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using global::System.Collections.Generic;
    using Quamevik.ConversorPadrao.Domain.Models.Excel;

    public class DadosExcel
    {
        #region Properties

        /// <summary>
        /// Initialized inline, so a new instance can be counted at once and yields zero.
        /// </summary>
        public List<ClienteExcel> Clientes { get; set; } = new List<ClienteExcel>();

        public List<ServicoMensalExcel> ServicosMensais { get; set; } = new List<ServicoMensalExcel>();

        public List<ProdutoExcel> Produtos { get; set; } = new List<ProdutoExcel>();

        public List<ContaReceberExcel> ContasReceber { get; set; } = new List<ContaReceberExcel>();

        public List<ContaPagarExcel> ContasPagar { get; set; } = new List<ContaPagarExcel>();

        public List<ChaveExcel> Chaves { get; set; } = new List<ChaveExcel>();

        public List<ProdutoInstaladosExcel> ProdutosInstalados { get; set; } = new List<ProdutoInstaladosExcel>();

        public List<VeiculoExcel> VeiculosGR { get; set; } = new List<VeiculoExcel>();

        public List<ChipExcel> ChipsGPRS { get; set; } = new List<ChipExcel>();

        public List<RastreadorExcel> Rastreadores { get; set; } = new List<RastreadorExcel>();

        public List<ContatosExcel> PessoasContatos { get; set; } = new List<ContatosExcel>();

        public List<PerguntaSacExcel> SACQuestoes { get; set; } = new List<PerguntaSacExcel>();

        public List<ServicoMensalVeiculoExcel> ServicosMensaisVeiculo { get; set; } = new List<ServicoMensalVeiculoExcel>();

        public List<InconsistenciaExcel> Inconsistencias { get; set; } = new List<InconsistenciaExcel>();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the number of data rows across the categories. Inconsistencias are left out, so
        /// with 3 clients, 2 vehicle services and 1 inconsistency the result is 5. Setting any list
        /// to null makes this throw.
        /// </summary>
        public int ObterQuantidadeDados()
        {
            // Adds the Count of thirteen lists one by one, so a new category list counts toward
            // the total only if it is also added here. For example, with 2 Produtos, 4 ChipsGPRS
            // and the rest empty, the total is 2 + 4 = 6.
            return
                   this.Clientes.Count
                 + ServicosMensais.Count
                 + this.Produtos.Count
                 + this.ContasReceber.Count
                 + this.ContasPagar.Count
                 + this.Chaves.Count
                 + ProdutosInstalados.Count
                 + VeiculosGR.Count
                 + ChipsGPRS.Count
                 + Rastreadores.Count
                 + PessoasContatos.Count
                 + this.SACQuestoes.Count
                 + ServicosMensaisVeiculo.Count;
        }
        #endregion
    }
}
