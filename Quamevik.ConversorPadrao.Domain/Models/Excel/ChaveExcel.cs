/*
 * Holds four text fields, each starting as an empty string, so an unset field reads as empty and
 * never as null.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ChaveExcel
    {
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string CHAVE { get; set; } = string.Empty;
        public string PARTICAO { get; set; } = string.Empty;
        public string EMPRESA_SISTEMA_MONITORAMENTO { get; set; } = string.Empty;
    }
}
