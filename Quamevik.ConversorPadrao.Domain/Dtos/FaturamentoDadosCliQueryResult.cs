/*
 * Client billing data as read from a query: TipoFaturamento arrives as long and Modalidade as
 * string, whereas ClienteDadosFaturamento uses string and char.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class FaturamentoDadosCliQueryResult
    {
        public long Empresa { get; set; }
        public long TipoFaturamento { get; set; }
        public int DiaVencimento { get; set; }
        public DateTime PrimeiroFaturamento { get; set; }
        public string Modalidade { get; set; }
    }
}
