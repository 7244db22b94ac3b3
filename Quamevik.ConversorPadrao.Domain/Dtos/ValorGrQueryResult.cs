/*
 * Result of IClientesRepositorio.SelectValorGr, holding one decimal value.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ValorGrQueryResult
    {
        public decimal Valor { get; set; }
    }
}
