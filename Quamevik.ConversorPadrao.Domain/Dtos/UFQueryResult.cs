/*
 * Single-column result holding one UF value as a string.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class UFQueryResult
    {
        public string UF { get; set; }
    }
}
