/*
 * Migration row with its internal code, migration id text and creation time.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class MigracoesQueryResult
    {
        public int CodInterno { get; set; }
        public string IdMigracao { get; set; }
        public DateTime CriadoEm { get; set; }
    }
}
