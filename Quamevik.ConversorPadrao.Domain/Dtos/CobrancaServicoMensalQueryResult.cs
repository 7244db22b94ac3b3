/*
 * Price, discount and quantity of a monthly service charge, all held as decimal.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class CobrancaServicoMensalQueryResult
    {
        public decimal ValorServico { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal Quantidade { get; set; }
    }
}
