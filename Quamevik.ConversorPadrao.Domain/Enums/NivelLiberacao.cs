/*
 * Four release levels, numbered 0 to 3 in declaration order.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum NivelLiberacao
    {
        Administrativo,
        Financeiro,
        Operacional,
        Vendas
    }
}
