/*
 * Duplicata data access whose counts and lookups take a CR flag alongside their keys. It also
 * counts sub-accounts and payment forms, inserts account movements, and finds the last duplicata
 * for a spreadsheet client and number.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IDuplicatasRepositorio
    {
        QuantidadeQueryResult CountDuplicatas(DuplicataDados dados, bool CR);
        QuantidadeQueryResult CountDuplicatasNaoLegadas(DuplicataDados dados, bool CR);
        CodInternoQueryResult SelectCodInternoDuplicata(string where, object param, bool CR);
        /// <summary>
        /// Only the payable side has a parameterless last-code lookup; the receivable side has only
        /// the spreadsheet variant below.
        /// </summary>
        CodInternoQueryResult SelectUltimaDuplicataCP();
        QuantidadeQueryResult CountSubConta(string where, object param);
        QuantidadeQueryResult CountFormaPagamento(string where, object param);
        void InsertContasMovimento(InsertContasMovimentoDto dados);
        long SelectPlanilhaUltimaDuplicataCR(SelectPlanilhaDto dados);
        long SelectPlanilhaUltimaDuplicataCP(SelectPlanilhaDto dados);
    }
}
