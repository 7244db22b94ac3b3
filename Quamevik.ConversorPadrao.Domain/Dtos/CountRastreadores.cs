/*
 * Pairs a legacy tracker code with a chip id, both as int.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class CountRastreadores
    {
        public int CodRastreadorLegado { get; set; }

        public int IdChip { get; set; }
    }
}
