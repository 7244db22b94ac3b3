/*
 * Single-column result holding one vehicle id as int.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class VeiculoIdQueryResult
    {
        public int Id { get; set; }
    }
}
