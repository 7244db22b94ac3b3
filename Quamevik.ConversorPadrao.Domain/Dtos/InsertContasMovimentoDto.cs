/*
 * Parameters for IDuplicatasRepositorio.InsertContasMovimento: the duplicata code, movement date,
 * payment form, amount and interest, the user, a RecPag flag and a note.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class InsertContasMovimentoDto
    {
        public long Duplicata { get; set; }
        public DateTime DataMovimento { get; set; }
        public string FormaPgto { get; set; }
        public decimal Valor { get; set; }
        public string Usuario { get; set; }
        public decimal Juros { get; set; }
        public string RecPag { get; set; }
        public string ObsBaixaAvulsa { get; set; }
    }
}
