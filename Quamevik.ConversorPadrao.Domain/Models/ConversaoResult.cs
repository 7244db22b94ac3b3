/*
 * Collects the outcome of a conversion. It holds an overall Converted flag, and each category has
 * one Completed flag and one Converted count. It also carries a LogConversao instance. On a new
 * instance the flags are false and the counts are zero.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ConversaoResult
    {
        /// <summary>
        /// Clears the overall flag and the per-category flags. The int counts are not touched here
        /// and begin at zero by default.
        /// </summary>
        public ConversaoResult()
        {
            Converted = false;
            ClientesCompleted = false;
            ServicosMensaisCompleted = false;
            ContasReceberCompleted = false;
            ContasPagarCompleted = false;
            ChavesCompleted = false;
            ProdutosCompleted = false;
            VeiculosCompleted = false;
            RastreadoresCompleted = false;
            ProdutosInstaladosCompleted = false;
            ChipsGprsCompleted = false;
            PessoasContatosCompleted = false;
            PerguntasSACCompleted = false;
            ServicosMensaisVeicCompleted = false;
        }

        /// <summary>
        /// Created with each instance, so Logs is non-null on a new result unless a caller replaces
        /// it.
        /// </summary>
        public LogConversao Logs { get; set; } = new LogConversao();

        public bool Converted { get; set; }
        public bool ClientesCompleted { get; set; }
        public bool ServicosMensaisCompleted { get; set; }
        public bool ContasReceberCompleted { get; set; }
        public bool ContasPagarCompleted { get; set; }
        public bool ChavesCompleted { get; set; }
        public bool ProdutosCompleted { get; set; }
        public bool VeiculosCompleted { get; set; }
        public bool RastreadoresCompleted { get; set; }
        public bool ProdutosInstaladosCompleted { get; set; }
        public bool ChipsGprsCompleted { get; set; }
        public bool PessoasContatosCompleted { get; set; }
        public bool PerguntasSACCompleted { get; set; }
        public bool ServicosMensaisVeicCompleted { get; set; }
        /// <summary>
        /// The per-category counts are plain ints that start at zero, so a category that never ran
        /// reads the same as one that ran and converted nothing.
        /// </summary>
        public int ClientesConverted { get; set; }
        public int ProdutosConverted { get; set; }
        public int ContasReceberConverted { get; set; }
        public int ContasPagarConverted { get; set; }
        public int ServicosMensaisConverted { get; set; }
        public int ChavesConverted { get; set; }
        public int VeiculosConverted { get; set; }
        public int RastreadoresConverted { get; set; }
        public int ProdutosInstaladosConverted { get; set; }
        public int ChipsGprsConverted { get; set; }
        public int PessoasContatosConverted { get; set; }
        public int PerguntasSACConverted { get; set; }
        public int ServicosMensaisVeicConverted { get; set; }
    }
}
