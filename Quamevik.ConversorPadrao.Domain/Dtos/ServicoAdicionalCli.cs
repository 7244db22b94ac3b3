/*
 * One additional service on a client: value, quantity and total discount as decimals, a
 * maintenance flag, notes, registration date, and the client and service codes.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ServicoAdicionalCli
    {
        public decimal ValorServico { get; set; }

        public bool Manutencao { get; set; }

        public string Observacoes { get; set; }

        public DateTime DataCadastro { get; set; }

        public decimal Quantidade { get; set; }

        public decimal DescontoTotal { get; set; }

        public long CodCli { get; set; }

        public long CodServico { get; set; }

    }
}
