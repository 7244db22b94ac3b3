/*
 * Chip data access: finds a client's vehicle plate, updates a chip's log text, counts chips by a
 * caller-supplied where clause and parameters, and looks up internal codes from a legacy code,
 * line and serial.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces
{
    public interface IChipsRepositorio
    {
        PlacaVeiculoQueryResult SelectPlacaVeiculo(long codCliente, long codVeiculoLegado);
        void UpdateLogChip(string logs, long codInterno);
        QuantidadeQueryResult CountChip(string where, object param);
        CodInternoQueryResult SelectCodInterno(decimal codChipLegado, string linha, string serial);
    }
}
