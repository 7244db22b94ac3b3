/*
 * Holds one receivable record with the same core fields as ContaPagarExcel plus bank and
 * payment-slip fields. Dates are nullable and every string starts as an empty string, so an unset
 * value is either null for a date or empty for text.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ContaReceberExcel
    {
        public DateTime? DATA_EMISSAO { get; set; }
        public DateTime? DATA_VENCIMENTO { get; set; }
        /// <summary>
        /// DATA_PAGAMENTO comes before VENCIMENTO_ORIGINAL here, the reverse of ContaPagarExcel.
        /// Code that maps by declaration order instead of by name would see these two swapped.
        /// </summary>
        public DateTime? DATA_PAGAMENTO { get; set; }
        public DateTime? VENCIMENTO_ORIGINAL { get; set; }
        public string COD_DUPLICATA_LEGADO { get; set; } = string.Empty;
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string EMPRESA { get; set; } = string.Empty;
        public string NUMERO_DUPLICATA { get; set; } = string.Empty;
        public string PARCELA { get; set; } = string.Empty;
        public string VALOR_DUPLICATA { get; set; } = string.Empty;
        public string VALOR_PAGO { get; set; } = string.Empty;
        /// <summary>
        /// NOSSO_NUMERO, COD_BANCO, LINHA_DIGITAVEL and COD_BARRAS exist here but not on
        /// ContaPagarExcel.
        /// </summary>
        public string NOSSO_NUMERO { get; set; } = string.Empty;
        public string CENTRO_RESULTADOS { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
        public string FORMA_PAGAMENTO { get; set; } = string.Empty;
        public string COD_BANCO { get; set; } = string.Empty;
        public string AGENCIA_BANCARIA { get; set; } = string.Empty;
        public string CONTA_BANCARIA { get; set; } = string.Empty;
        public string CEDENTE_BANCARIO { get; set; } = string.Empty;
        public string LINHA_DIGITAVEL { get; set; } = string.Empty;
        public string COD_BARRAS { get; set; } = string.Empty;
    }
}
