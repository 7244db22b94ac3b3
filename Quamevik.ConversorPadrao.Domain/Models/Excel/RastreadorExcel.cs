/*
 * Holds one tracker record. COD_VEICULO_LEGADO and COD_PESSOA_LEGADO use the same field names as
 * ChipExcel, and DATA_CADASTRO is the only field that can be null.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class RastreadorExcel
    {
        public DateTime? DATA_CADASTRO { get; set; }
        public string COD_RASTREADOR_LEGADO { get; set; } = string.Empty;
        public string ID_RASTREADOR { get; set; } = string.Empty;
        public string MODELO { get; set; } = string.Empty;
        public string COD_VEICULO_LEGADO { get; set; } = string.Empty;
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string ID_VERSAO { get; set; } = string.Empty;
        public string COD_RASTREAMENTO { get; set; } = string.Empty;
    }
}
