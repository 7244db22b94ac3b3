/*
 * Reads and updates key data through a shared ServiceContext. The data covers row counts in Chaves
 * under a caller-built filter, the Sigma digit count of a unit, a client's stored key list, and
 * the client code that owns a given key, partition and Sigma id. Each public method takes SQL text
 * from a private script method and runs it with an anonymous object whose property names match the
 * @ parameters. It then wraps the single returned value in a result DTO. Both
 * SelectCodClienteChave overloads share one script, and SelectCodClienteChavePesquisaGeral runs
 * the same lookup without the unit filter.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Chaves
{
    public class ChavesRepositorio : IChavesRepositorio
    {
        /// <summary>
        /// Context that runs every script in this repository; the class keeps no other state.
        /// </summary>
        private readonly ServiceContext serviceContext;

        public ChavesRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        /// <summary>
        /// The where text is placed after WHERE exactly as given, so param must supply every @ name
        /// that text uses. 0 is the default passed to DefaultInt for an empty result.
        /// </summary>
        public QuantidadeQueryResult CountClientesChave(string where, object param)
        {
            int quantidade = serviceContext.ExecuteScalar(ScriptCountClientesChave(where), param).DefaultInt(0);

            return new QuantidadeQueryResult()
            {
                Quantidade = quantidade
            };
        }

        /// <summary>
        /// The one IdSigma value is compared with both IdSigma and ParceiraIris, so a partner id
        /// also finds the unit's connection row.
        /// </summary>
        public QuantidadeQueryResult DigitosSigma(string idSigma, long unidade)
        {
            int quantidade = serviceContext.ExecuteScalar(ScriptDigitosSigma(), new
            {
                IdSigma = idSigma,
                Unidade = unidade
            }).DefaultInt(0);

            return new QuantidadeQueryResult()
            {
                Quantidade = quantidade
            };
        }

        /// <summary>
        /// Returns the client's ListaChaves column as one string, with an empty string given as the
        /// default when nothing comes back.
        /// </summary>
        public ChaveListQueryResult SelectChaveList(long codCliente)
        {
            string chaveList = serviceContext.ExecuteScalar(ScriptSelectListaChaves(), new
            {
                CodCliente = codCliente
            }).DefaultString("");

            return new ChaveListQueryResult()
            {
                Lista = chaveList
            };
        }

        /// <summary>
        /// Overload that unpacks the DTO: EmpresaMonitoramento is sent as the Sigma id, and Cod
        /// defaults to 0 when no client in the unit owns the key.
        /// </summary>
        public CodInternoQueryResult SelectCodClienteChave(DadosChaveQueryResult data, long unidade)
        {
            var cod = serviceContext.ExecuteScalar(ScriptSelectCodClienteChave(), new
            {
                Chave = data.Chave,
                Particao = data.Particao,
                IdSigma = data.EmpresaMonitoramento,
                Unidade = unidade
            }).DefaultLong(0);

            return new CodInternoQueryResult()
            {
                Cod = cod
            };
        }

        /// <summary>
        /// Same script as the DTO overload, with separate values. EmpresaSigma is compared with
        /// NULL read as 0, so idSigma 0 matches clients that have no Sigma company.
        /// </summary>
        public CodInternoQueryResult SelectCodClienteChave(string chave, string particao,
           long idSigma, long unidade)
        {
            var cod = serviceContext.ExecuteScalar(ScriptSelectCodClienteChave(), new
            {
                Chave = chave,
                Particao = particao,
                IdSigma = idSigma,
                Unidade = unidade
            }).DefaultLong(0);

            return new CodInternoQueryResult()
            {
                Cod = cod
            };
        }

        /// <summary>
        /// Unlike SelectCodClienteChave, the script behind this method has no Unidade filter, so a
        /// matching key under any unit's client is found.
        /// </summary>
        public CodInternoQueryResult SelectCodClienteChavePesquisaGeral(string chave, string particao, long idSigma)
        {
            var cod = serviceContext.ExecuteScalar(SelectCodClienteChavePesquisaGeral(), new
            {
                Chave = chave,
                Particao = particao,
                IdSigma = idSigma
            }).DefaultLong(0);

            return new CodInternoQueryResult()
            {
                Cod = cod
            };
        }

        /// <summary>
        /// Reads the PesquisaChaveGeral flag of the unit's default Sigma connection. ISNULL in the
        /// script turns a null flag into 0, and having no row also gives 0 through the default.
        /// </summary>
        public QuantidadeQueryResult SelectPesquisaChaveGeral(long unidade)
        {
            var quantidade = serviceContext.ExecuteScalar(ScriptSelectPesquisaChaveGeral(), new
            {
                unidade
            }).DefaultInt(0);

            return new QuantidadeQueryResult()
            {
                Quantidade = quantidade
            };
        }

        /// <summary>
        /// Replaces the client's whole ListaChaves value with data.ChaveList; the previous list is
        /// not merged in.
        /// </summary>
        public void UpdateChaveList(UpdateChaveList data)
        {
            serviceContext.Query(ScriptUpdateChaveList(), new
            {
                data.CodCliente,
                ListaChaves = data.ChaveList
            });
        }

        #endregion

        #region [ Private Methods ]

        private string ScriptSelectListaChaves()
        {
            return @"
                SELECT ListaChaves
                FROM Clientes
                WHERE CodCliente = @CodCliente
            ";
        }

        /// <summary>
        /// The client's Empresa must be one of the unit's companies, and key, partition and Sigma
        /// id must all match before Top 1 picks a client.
        /// </summary>
        private string ScriptSelectCodClienteChave()
        {
            return @"
                Select Top 1 Clientes.CodCliente 
                    From
                        Chaves
                        Inner Join Clientes On Chaves.CodCliente=Clientes.CodCliente
                    Where
                        Clientes.Empresa In (Select E.CodEmpresa From Empresas E Where E.Unidade = @Unidade)
	                    And Chaves.Chave = @Chave
	                    And Chaves.Partição = @Particao
	                    And IsNull(EmpresaSigma,0) = @IdSigma
            ";
        }

        private string ScriptUpdateChaveList()
        {
            return @"
                UPDATE Clientes
                SET ListaChaves = @ListaChaves
                WHERE CodCliente = @CodCliente
            ";
        }

        private string ScriptDigitosSigma()
        {
            return @"
                SELECT QtDigitosSigma 
                FROM ConexãoSigma 
                WHERE (IdSigma = @IdSigma OR ParceiraIris = @IdSigma) AND Unidade = @Unidade
            ";
        }

        /// <summary>
        /// Only the connection flagged ConexãoPadrão = 1 for the unit is considered, and TOP 1
        /// keeps the result to a single value.
        /// </summary>
        private string ScriptSelectPesquisaChaveGeral()
        {
            return @"
                    SELECT TOP 1 ISNULL(PesquisaChaveGeral, 0) PesquisaChaveGeral 
                    FROM ConexãoSigmaAtiva 
                    WHERE Isnull(ConexãoPadrão,0)=1 AND Unidade = @Unidade
            ";
        }

        private string SelectCodClienteChavePesquisaGeral()
        {
            return @"
                SELECT Top 1 Clientes.CodCliente 
                    FROM 
                        Chaves 
                        INNER JOIN Clientes ON Chaves.CodCliente=Clientes.CodCliente
                    WHERE 
	                    Chaves.Chave = @Chave
	                    AND Chaves.Partição = @Particao
	                    AND IsNull(EmpresaSigma,0) = @IdSigma
            ";
        }

        /// <summary>
        /// The caller's condition is concatenated verbatim, so it must be a complete boolean
        /// expression; an empty where leaves the statement ending in WHERE.
        /// </summary>
        private string ScriptCountClientesChave(string where)
        {
            return @"
                SELECT COUNT(1)
                FROM Chaves
                WHERE " + where + @"
            ";
        }

        #endregion
    }
}
