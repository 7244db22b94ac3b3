using Quamevik.ConversorPadrao.Domain.Enums;

namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Sistema legado escolhido para a conversão; um só para todo o processo.
    /// </summary>
    public static class LegacyTypeAccessor
    {
        private static LegacyType _legacyType;

        public static LegacyType GetLegacyType() => _legacyType;

        public static void SetLegacyType(LegacyType legacyType) => _legacyType = legacyType;
    }
}
