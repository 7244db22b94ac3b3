/*
 * Holds one payable record: four nullable dates plus string fields. Amounts such as
 * VALOR_DUPLICATA and VALOR_PAGO are kept as text, so the decimal separator and empty values are
 * left for the consumer to handle.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ContaPagarExcel
    {
        public DateTime? DATA_EMISSAO { get; set; }
        public DateTime? DATA_VENCIMENTO { get; set; }
        /// <summary>
        /// Nullable like the other dates, so a missing original due date stays null.
        /// </summary>
        public DateTime? VENCIMENTO_ORIGINAL { get; set; }
        public DateTime? DATA_PAGAMENTO { get; set; }
        public string COD_DUPLICATA_LEGADO { get; set; } = string.Empty;
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string EMPRESA { get; set; } = string.Empty;
        public string NUMERO_DUPLICATA { get; set; } = string.Empty;
        public string PARCELA { get; set; } = string.Empty;
        public string VALOR_DUPLICATA { get; set; } = string.Empty;
        public string VALOR_PAGO { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
        public string FORMA_PAGAMENTO { get; set; } = string.Empty;
        public string CENTRO_RESULTADOS { get; set; } = string.Empty;
    }
}
