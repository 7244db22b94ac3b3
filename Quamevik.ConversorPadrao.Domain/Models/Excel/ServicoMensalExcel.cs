/*
 * Holds one monthly service record. VALOR_MENSAL, VALOR_DESCONTO and QUANTIDADE are text, so an
 * empty value arrives as an empty string rather than zero, and DATA_INICIO_SERVICO stays null when
 * unset.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ServicoMensalExcel
    {
        public DateTime? DATA_INICIO_SERVICO { get; set; }
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string DESCRICAO { get; set; } = string.Empty;
        public string VALOR_MENSAL { get; set; } = string.Empty;
        public string VALOR_DESCONTO { get; set; } = string.Empty;
        public string QUANTIDADE { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
    }
}
