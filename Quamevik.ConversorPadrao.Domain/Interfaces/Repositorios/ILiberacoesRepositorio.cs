/*
 * Declares the contract for Liberacao records, covering a latest-code lookup by date, a read by
 * internal code, an update and a delete. It also declares user-name lookups of password, inactive
 * status and level.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface ILiberacoesRepositorio
    {
        CodInternoQueryResult SelectCodUltimaLiberacao(System.DateTime data);
        DadosLiberacaoQueryResult SelectDadosLiberacao(long codInterno);
        string SelectPassword(string userName);
        UsuarioInativoResult SelectUsuarioInativo(string userName);
        long SelectNivelLiberacao(string userName);
        void DeleteLiberacao(long codLiberacao);
        void UpdateLiberacao(DadosLiberacaoInput input);
    }
}
