/*
 * Holds one release entry with a message, a level and an Ok flag. Data and DataLiberacao are
 * non-nullable, so an unset DataLiberacao reads as DateTime.MinValue, and Ok starts false.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class Liberacoes
    {
        public long CodInterno { get; set; }
        public string Usuario { get; set; }
        public DateTime Data { get; set; }
        public string Mensagem { get; set; }
        public int Nivel { get; set; }
        public bool Ok { get; set; }
        public string LiberadoPor { get; set; }
        public string MensagemL { get; set; }
        public long Unidade { get; set; }
        public DateTime DataLiberacao { get; set; }
        public string BloqueadoPor { get; set; }
        public string TipoItem { get; set; }
        public long CodItem { get; set; }
    }
}
