/*
 * Vehicle value and rental value, both decimal, with a client code.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ValoresVeiculoQueryResult
    {
        public decimal ValorVeiculo { get; set; }
        public decimal ValorLocacao { get; set; }
        public long CodCliente { get; set; }
    }
}
