/*
 * Holds one adjustment entry with customer and vehicle codes as strings, amounts as decimals and a
 * non-nullable DataAlteracao.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ReajusteVeiculos
    {
        public string CodCliente { get; set; }
        public long Planilha { get; set; }
        public string CodVeiculo { get; set; }
        public decimal ValorMensal { get; set; }
        public decimal ValorLocacao { get; set; }
        public DateTime DataAlteracao { get; set; }
        public string Usuario { get; set; }
    }
}
