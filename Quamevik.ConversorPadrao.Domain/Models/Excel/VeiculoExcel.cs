/*
 * One vehicle row in spreadsheet form, with upper-case property names. Only the two dates are
 * typed, as nullable DateTime. Every other field, including the values, year and active flag, is a
 * string that starts empty rather than null, so values such as VALOR_VEICULO must be parsed before
 * numeric use.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class VeiculoExcel
    {
        public DateTime? DATA_INCLUSAO { get; set; }
        public DateTime? DATA_EXCLUSAO { get; set; }
        public string COD_VEICULO_LEGADO { get; set; } = string.Empty;
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string PLACA { get; set; } = string.Empty;
        public string VEICULO_ATIVO { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
        public string VALOR_VEICULO { get; set; } = string.Empty;
        public string MODELO { get; set; } = string.Empty;
        public string COMBUSTIVEL { get; set; } = string.Empty;
        public string ANO { get; set; } = string.Empty;
        public string COR { get; set; } = string.Empty;
        public string RENAVAM { get; set; } = string.Empty;
        public string CHASSIS { get; set; } = string.Empty;
        public string TIPO_VEICULO { get; set; } = string.Empty;
        public string COD_RASTREAMENTO { get; set; } = string.Empty;
        public string VALOR_LOCACAO { get; set; } = string.Empty;
    }
}
