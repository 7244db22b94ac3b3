/*
 * Input for recording a release: three status flags held as strings, a message, the release date
 * and the internal code it applies to.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class DadosLiberacaoInput
    {
        public string LiberacaoOk { get; set; }
        public string Liberado { get; set; }
        public string Bloqueado { get; set; }
        public string MensagemLiberacao { get; set; }
        public DateTime DataLiberacao { get; set; }
        public long CodInterno { get; set; }
    }
}
