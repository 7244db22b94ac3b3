/*
 * Holds one installed-product record that pairs COD_PESSOA_LEGADO with COD_PRODUTO_LEGADO, keeps
 * QUANTIDADE as text and has a nullable installation date.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ProdutoInstaladosExcel
    {
        public DateTime? DATA_INSTALACAO { get; set; }
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string COD_PRODUTO_LEGADO { get; set; } = string.Empty;
        public string QUANTIDADE { get; set; } = string.Empty;
        public string MODALIDADE { get; set; } = string.Empty;
    }
}
