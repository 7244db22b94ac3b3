/*
 * Typed question record: Eliminar and TPSimNao are bools where PerguntaSacExcel keeps text, and
 * Ordem is an int.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class SACQuestoes
    {
        public string TipoAvaliacao { get; set; }
        public int Ordem { get; set; }
        public string Questao { get; set; }
        public bool TPSimNao { get; set; }
        public long Unidade { get; set; }
        public bool Eliminar { get; set; }
        public bool Convertido { get; set; } = false;
        public int CodMigracao { get; set; } = 0;
    }
}
