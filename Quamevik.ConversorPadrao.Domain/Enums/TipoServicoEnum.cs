/*
 * Three service types, numbered 0 to 2 in declaration order.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum TipoServicoEnum
    {
        MONITORAMENTO_PADRAO,
        COMODATO_PADRAO,
        SERVICO_MENSAL
    }
}
