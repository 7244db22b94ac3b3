/*
 * Key data access: reads and updates a client's key list, and runs counts by unit or by a
 * caller-built where clause. It also resolves client codes from a key, partition and Sigma id.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IChavesRepositorio
    {
        ChaveListQueryResult SelectChaveList(long codCliente);
        void UpdateChaveList(UpdateChaveList data);
        QuantidadeQueryResult DigitosSigma(string IdSigma, long unidade);
        QuantidadeQueryResult SelectPesquisaChaveGeral(long unidade);
        QuantidadeQueryResult CountClientesChave(string where, object param);
        /// <summary>
        /// Same inputs as SelectCodClienteChave except for the unit argument.
        /// </summary>
        CodInternoQueryResult SelectCodClienteChavePesquisaGeral(string Chave, string particao, long IDSigma);
        CodInternoQueryResult SelectCodClienteChave(string Chave, string particao, long IDSigma, long unidade);
    }
}
