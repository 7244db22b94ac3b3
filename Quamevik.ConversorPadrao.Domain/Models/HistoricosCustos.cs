/*
 * Holds one cost-history entry: product code, four cost figures, selling price and quantity as
 * decimals, two non-nullable dates and several text fields. Nothing is initialised, so unset dates
 * read as DateTime.MinValue and unset strings as null.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class HistoricosCustos
    {
        public long Planilha { get; set; }
        public long CodProduto { get; set; }
        public DateTime Atualizacao { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoReposicao { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal CustoGerencial { get; set; }
        public decimal PrecoVenda { get; set; }
        public string Usuario { get; set; }
        public DateTime Entrada { get; set; }
        public decimal Quantidade { get; set; }
        public long Conciliadora { get; set; }
        public string Operacao { get; set; }
        public string DescricaoProduto { get; set; }
        public string TextoAlteracao { get; set; }
    }
}
