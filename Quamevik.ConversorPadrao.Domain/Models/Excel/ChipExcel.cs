/*
 * Holds one chip record as a nullable date plus text fields. Every string starts as an empty
 * string, so DATA_CADASTRO is the only field that can be null when nothing sets it.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ChipExcel
    {
        /// <summary>
        /// Nullable, so a missing date stays null instead of turning into DateTime.MinValue.
        /// </summary>
        public DateTime? DATA_CADASTRO { get; set; }
        public string COD_CHIP_LEGADO { get; set; } = string.Empty;
        public string DDI { get; set; } = string.Empty;
        public string DDD { get; set; } = string.Empty;
        public string LINHA { get; set; } = string.Empty;
        public string OPERADORA { get; set; } = string.Empty;
        public string SERIAL { get; set; } = string.Empty;
        public string COD_VEICULO_LEGADO { get; set; } = string.Empty;
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string TIPO_VINCULO { get; set; } = string.Empty;
        public string COD_RASTREAMENTO { get; set; } = string.Empty;

    }
}
