/*
 * Lookup result with one code, Cod, and a Codigos list that the constructor starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class CodInternoQueryResult
    {
        public CodInternoQueryResult()
        {
            Codigos = new List<string>();
        }
        public long Cod { get; set; }
        public List<string> Codigos { get; set; }
    }
}
