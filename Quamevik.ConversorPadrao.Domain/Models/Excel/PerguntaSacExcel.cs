/*
 * Holds one question record as text. ELIMINAR alone has no initialiser, so it is null when unset
 * while the other fields are empty strings.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class PerguntaSacExcel
    {
        public string ELIMINAR { get; set; }
        public string TIPO_AVALIACAO { get; set; } = string.Empty;
        public string ORDEM_PERGUNTA { get; set; } = string.Empty;
        public string QUESTAO { get; set; } = string.Empty;
        public string SIM_OU_NAO { get; set; } = string.Empty;
        public string COD_UNIDADE { get; set; } = string.Empty;
    }
}
