/*
 * Holds one vehicle record with typed values: decimals, bools, ints, a long and two non-nullable
 * DateTimes, none of them initialised. An unset Inclusao or Exclusao therefore reads as
 * DateTime.MinValue, numbers as zero, flags as false and strings as null. This means a missing
 * exclusion date cannot be told apart from an explicit MinValue.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class GRVeiculos
    {
        public string Cliente { get; set; }
        public string Tipo { get; set; }
        public string Placa { get; set; }
        public bool Ativo { get; set; }
        public string Observacoes { get; set; }
        public decimal ValorVeiculo { get; set; }
        public DateTime Inclusao { get; set; }
        public DateTime Exclusao { get; set; }
        public string Modelo { get; set; }
        public string Combustivel { get; set; }
        public string Ano { get; set; }
        public string Cor { get; set; }
        public string Renavam { get; set; }
        public string Chassis { get; set; }
        public decimal ValorRepasse { get; set; }
        public bool ControlaPreventiva { get; set; }
        public int TempoPreventiva { get; set; }
        public string DadosPreventiva { get; set; }
        public decimal ValorSeguro { get; set; }
        public decimal ValorAssistencia { get; set; }
        public bool Seguro { get; set; }
        public bool Assistencia { get; set; }
        public bool UsaBloqueio { get; set; }
        public decimal ValorBloqueio { get; set; }
        public bool ReleInvertido { get; set; }
        public string LocalSirene { get; set; }
        public string LocalBotao { get; set; }
        public decimal ValorLocacao { get; set; }
        public string Voltagem { get; set; }
        public string FulltrackCode { get; set; }
        public long TipoVeiculo { get; set; }
        public string ObsVeiculo { get; set; }
        /// <summary>
        /// Convertido and CodMigracao also appear on Produtos and SACQuestoes, which spell out
        /// defaults of false and 0; here the same values come from the type defaults.
        /// </summary>
        public bool Convertido { get; set; }
        public string CodVeiculoLegado { get; set; }
        public int CodMigracao { get; set; }
    }
}
