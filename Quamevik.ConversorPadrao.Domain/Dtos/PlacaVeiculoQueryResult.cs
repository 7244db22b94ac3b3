/*
 * Vehicle plate with its legacy vehicle code, returned by IChipsRepositorio.SelectPlacaVeiculo.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class PlacaVeiculoQueryResult
    {
        public string Placa { get; set; }

        public int CodVeiculoLegado { get; set; }
    }
}
