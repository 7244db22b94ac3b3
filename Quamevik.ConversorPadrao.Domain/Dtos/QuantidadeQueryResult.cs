/*
 * Integer count returned by the repositories' count and digit queries.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class QuantidadeQueryResult
    {
        public int Quantidade { get; set; }
    }
}
