/*
 * Billing settings for one client, returned by IClientesRepositorio.SelectClienteDadosFaturamento;
 * here the billing type is a string and the modality a char.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ClienteDadosFaturamento
    {
        public long Empresa { get; set; }
        public string TipoFaturamento { get; set; }
        public int DiaVencimento { get; set; }
        public DateTime PrimeiroFaturamento { get; set; }
        public char Modalidade { get; set; }
    }
}
