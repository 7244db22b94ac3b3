/*
 * One validation finding; its strings have no initialiser and start null, not empty, and LINHA
 * starts at 0.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class InconsistenciaExcel
    {
        public string PLANILHA { get; set; }
        public int LINHA { get; set; }
        public string COLUNA { get; set; }
        public string VALIDACAO { get; set; }
    }
}
