/*
 * One client history entry recording who made a change, when and why. It holds before and after
 * pairs for three amounts: the main value, the monthly value and the comodato value.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ClienteHistorico
    {
        public long CodCliente { get; set; }

        public DateTime Data { get; set; }

        public string Motivo { get; set; }

        public string Usuario { get; set; }

        public decimal ValorAnterior { get; set; }

        public decimal NovoValor { get; set; }

        public decimal ValorAnteriorMensal { get; set; }

        public decimal NovoValorME { get; set; }

        public decimal ValorAnteriorComodato { get; set; }

        public decimal NovoValorComodato { get; set; }

    }
}
