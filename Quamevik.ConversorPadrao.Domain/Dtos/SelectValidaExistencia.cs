/*
 * Assessment type, order, unit and question text used as keys for an existence check.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class SelectValidaExistencia
    {
        public string TipoAvaliacao { get; set; }
        public int Ordem { get; set; }
        public long Unidade { get; set; }
        public string Questao { get; set; }
    }
}
