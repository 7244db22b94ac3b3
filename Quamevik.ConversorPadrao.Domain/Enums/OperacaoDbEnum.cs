/*
 * Insert is 0 and Update 1, while Delete is set to 3, so no member has the value 2.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum OperacaoDbEnum
    {
        Insert,
        Update,
        Delete = 3
    }
}
