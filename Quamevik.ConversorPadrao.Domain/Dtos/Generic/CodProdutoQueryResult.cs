/*
 * Single-column result holding one product code as long.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos.Generic
{
    public class CodProdutoQueryResult
    {
        public long CodProduto { get; set; }
    }
}
