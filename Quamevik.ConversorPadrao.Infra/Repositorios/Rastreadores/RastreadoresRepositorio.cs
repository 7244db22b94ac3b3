/*
 * Counts GRRastreador rows and finds a tracker's CodInterno using WHERE conditions built by the
 * caller, with parameter objects passed straight to ServiceContext. Each result is wrapped in a
 * DTO, with 0 as the default for an empty result.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Rastreadores
{
    public class RastreadoresRepositorio : IRastreadoresRepositorio
    {
        private readonly ServiceContext serviceContext;

        public RastreadoresRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        public QuantidadeQueryResult CountRastreadores(string where, object param)
        {
            int quantidade = serviceContext.ExecuteScalar(ScriptCountRastreadores(where), param).DefaultInt(0);

            return new QuantidadeQueryResult()
            {
                Quantidade = quantidade
            };
        }

        /// <summary>
        /// The script orders by CodInterno descending, so when several trackers match, the first
        /// row holds the highest code; no match gives the default 0.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoRastreador(string where, object param)
        {
            var cod = serviceContext.ExecuteScalar(ScriptSelectCodInternoRastreador(where), param)
                .DefaultLong(0);

            return new CodInternoQueryResult()
            {
                Cod = cod
            };
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// The where text is inserted unchanged after WHERE, so it must be a complete condition
        /// whose @ names exist in param.
        /// </summary>
        private string ScriptCountRastreadores(string where)
        {
            return @"
                SELECT COUNT(1) 
                FROM GRRastreador 
                WHERE " + where + @"
            ";
        }

        private string ScriptSelectCodInternoRastreador(string where)
        {
            return @"
                SELECT CodInterno 
                FROM GRRastreador 
                WHERE " + where + @"
                ORDER BY CodInterno DESC
            ";
        }

        #endregion
    }
}
