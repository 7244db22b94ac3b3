namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Unidade do ERP escolhida na tela de conversão.
    /// </summary>
    public static class CodUnidadeAccessor
    {
        private static long _codUnidade;

        public static long GetCodUnidade() => _codUnidade;

        public static void SetCodUnidade(long codUnidade) => _codUnidade = codUnidade;
    }
}
