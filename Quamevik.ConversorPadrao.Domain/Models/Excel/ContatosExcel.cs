/*
 * Holds one contact record entirely as text, with each field starting as an empty string.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ContatosExcel
    {
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string NOME { get; set; } = string.Empty;
        public string FONE_1 { get; set; } = string.Empty;
        public string FONE_2 { get; set; } = string.Empty;
        public string CELULAR { get; set; } = string.Empty;
        public string FAX { get; set; } = string.Empty;
        public string EMAIL { get; set; } = string.Empty;
        public string SKYPE { get; set; } = string.Empty;
        public string SETOR { get; set; } = string.Empty;
        public string FUNCAO { get; set; } = string.Empty;
        /// <summary>
        /// A string here, while ProspectsContatos.Nascimento is a non-nullable DateTime, so moving
        /// it across needs a parse and a choice for empty text.
        /// </summary>
        public string NASCIMENTO { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
    }
}
