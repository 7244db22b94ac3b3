/*
 * Client code with its ValorNF and ValorMe amounts, both decimal.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class FaturamentoDados
    {
        public long CodCli { get; set; }
        public decimal ValorNF { get; set; }
        public decimal ValorMe { get; set; }
    }
}
