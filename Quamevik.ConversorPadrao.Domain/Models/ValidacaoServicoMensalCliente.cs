/*
 * Typed billing data for one customer. Modalidade is a char defaulting to the null character, so
 * it holds only one character, and DiaVencimento is an int.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ValidacaoServicoMensalCliente
    {
        public string CodCliente { get; set; }
        public long Empresa { get; set; }
        public string TipoFaturamento { get; set; }
        public int DiaVencimento { get; set; }
        public DateTime PrimeiroFaturamento { get; set; }
        public char Modalidade { get; set; }
    }
}
