/*
 * Single-column query result holding one entity data value as a string.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class DadoEntidadeQueryResult
    {
        public string DadoEntidade { get; set; }
    }
}
