/*
 * Collects counters and messages for a conversion run: one int count per record kind, each
 * starting at zero, plus several string fields that start null. CountNumCP is a long, while every
 * other counter is an int.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class LogConversao
    {
        /// <summary>
        /// Each Quantity property is a plain counter; nothing here keeps it in step with the
        /// records read, so whoever fills this object sets every value.
        /// </summary>
        public int ClientesQuantity { get; set; }
        public int ServicosMensaisQuantity { get; set; }
        public int ChavesQuantity { get; set; }
        public int ContasReceberQuantity { get; set; }
        public int ContasPagarQuantity { get; set; }
        public int ProdutosQuantity { get; set; }
        public int ProdutosInstaladosQuantity { get; set; }
        public int VeiculosGrQuantity { get; set; }
        public int ChipsGprsQuantity { get; set; }
        public int RastreadoresQuantity { get; set; }
        public int PessoasContatosQuantity { get; set; }
        public int PerguntasSACQuantity { get; set; }
        public int ServicosMensaisVeicQuantity { get; set; }
        public string ReadingsLog { get; set; }
        public string ReadingTableName { get; set; }
        public string Log { get; set; }
        public string SprTable { get; set; }
        public string DbTable { get; set; }
        public int CountLine { get; set; }
        public long CountNumCP { get; set; }
        public int CountInconsistencias { get; set; }
    }
}
