/*
 * Unit lookup result with one unit code, plus a text list and a numeric list of units, both
 * starting empty rather than null.
 */
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class UnidadeQueryResult
    {
        public long Unidade { get; set; }
        public List<string> UnidadesText { get; set; } = new List<string>();
        public List<long> Unidades { get; set; } = new List<long>();
    }
}
