/*
 * Legacy tracker code, chip id and model text for a tracker lookup.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class SelectCodInternoRastreador
    {
        public int CodRastreadorLegado { get; set; }

        public int IdChip { get; set; }

        public string Modelo { get; set; }

    }
}
