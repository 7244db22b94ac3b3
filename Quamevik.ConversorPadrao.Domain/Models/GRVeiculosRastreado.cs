/*
 * Pairs a vehicle code with a tracker code; both longs default to zero.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class GRVeiculosRastreado
    {
        public long CodVeiculo { get; set; }
        public long CodRastreador { get; set; }
    }
}
