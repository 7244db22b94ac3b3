/*
 * Company lookup result with one company code and a list that starts empty.
 */
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class EmpresaQueryResult
    {
        public long Empresa { get; set; }
        public List<long> EmpresasList { get; set; } = new List<long>();
    }
}
