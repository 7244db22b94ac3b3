/*
 * Declares Rastreadores access: a count and an internal-code query, each taking a where string and
 * its parameter object.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IRastreadoresRepositorio
    {
        QuantidadeQueryResult CountRastreadores(string where, object param);
        CodInternoQueryResult SelectCodInternoRastreador(string where, object param);
    }
}
