/*
 * Pairs a vehicle code with a chip code; both longs default to zero.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class GRVeiculosChip
    {
        public long CodVeiculo { get; set; }
        public long CodChip { get; set; }
    }
}
