/*
 * A product's price and four cost figures (cost, replacement, average and managerial), each held
 * as decimal.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ProdutoCustosPrecoQueryResult
    {
        public decimal Custo { get; set; }
        public decimal CustoReposicao { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal CustoGerencial { get; set; }
        public decimal Preco { get; set; }
    }
}
