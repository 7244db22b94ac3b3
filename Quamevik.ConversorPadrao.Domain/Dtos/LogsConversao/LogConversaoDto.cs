/*
 * One conversion history entry: when it ran, its log text, a Sobreposicao flag, the user and the
 * migration id.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao
{
    public class LogConversaoDto
    {
        public DateTime ConvertidoEm { get; set; }
        public string Logs { get; set; }
        public bool Sobreposicao { get; set; }
        public string Usuario { get; set; }
        public string IdMigracao { get; set; }
    }
}
