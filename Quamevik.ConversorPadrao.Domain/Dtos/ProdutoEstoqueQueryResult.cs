/*
 * Stock lookup result with one stock code and a list that starts empty.
 */
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ProdutoEstoqueQueryResult
    {
        public long Estoque { get; set; }
        public List<long> Estoques { get; set; } = new List<long>();
    }
}
