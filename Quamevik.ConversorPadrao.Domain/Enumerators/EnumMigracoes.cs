namespace Quamevik.ConversorPadrao.Domain.Enumerators
{
    /// <summary>
    /// Migração da conversão (InfraController.IdMigracao.Item1): Manual (0) é a conversão sem
    /// migração escolhida, em que as planilhas trazem os códigos internos do ERP.
    /// </summary>
    public enum EnumMigracoes
    {
        Manual = 0
    }
}
