/*
 * Declares PerguntasSac access: an existence check that takes a where string with typed
 * parameters, and a delete by integer code.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IPerguntasSacRepositorio
    {
        CodInternoQueryResult SelectValidaExistencia(string where, SelectValidaExistencia parametros);
        void DeletePerguntasSac(int codPergunta);
    }
}
