/*
 * Connection targets; the first five share names with LegacyType but sit one value lower, because
 * LegacyType starts with Nenhum, so Excel is 0 here and 1 there.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum ConectionOperation
    {
        Excel,
        SigmaCloud,
        GlobalSearch,
        MoniSoftware,
        Remoty,
        Service,
        ServiceConfig
    }
}
