/*
 * Legacy source types, with Nenhum as 0, so a default value means none.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum LegacyType
    {
        Nenhum,
        Excel,
        SigmaCloud,
        GlobalSearch,
        MoniSoftware,
        Remoty
    }
}
