/*
 * Holds stock data for one product under one company: CodEmpresa and CodProduto as longs, stock,
 * price and costs as decimals, and Minimo and Maximo as ints. The cost fields share their names
 * with those on Produtos, and every value starts at its type default.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class LocalizaProdutos
    {
        public long CodEmpresa { get; set; }
        public long CodProduto { get; set; }
        public decimal Estoque { get; set; }
        public string Localiza1 { get; set; }
        public string Localiza2 { get; set; }
        public string Localiza3 { get; set; }
        public int Minimo { get; set; }
        public int Maximo { get; set; }
        public string Classe { get; set; }
        public decimal Preco { get; set; }
        public decimal Custo { get; set; }
        public decimal CustoReposicao { get; set; }
        public decimal CustoGerencial { get; set; }
        public decimal CustoMedio { get; set; }
        public long TipoEstoque { get; set; }
        public string EventosProduto { get; set; }
    }
}
