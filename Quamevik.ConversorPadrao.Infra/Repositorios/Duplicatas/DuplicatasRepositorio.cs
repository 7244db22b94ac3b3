/*
 * Runs SQL scripts against the ContasPagar and ContasReceber tables, and also against FormasPagto,
 * SubContas and ContasMovimento, all through one shared ServiceContext. Each public method picks a
 * private script builder and passes the script with a parameter object to the context's
 * ExecuteScalar or Execute. Scalar reads pass their value through DefaultInt or DefaultLong and
 * usually wrap it in a query result object. A boolean CR argument picks the ContasReceber script
 * when true and the ContasPagar one otherwise. Several builders put a caller-supplied where string
 * into the SQL text, while the values travel separately in the parameter object.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Duplicatas
{
    public class DuplicatasRepositorio : IDuplicatasRepositorio
    {
        /// <summary>
        /// Every method uses this context; it is set only in the constructor.
        /// </summary>
        private readonly ServiceContext serviceContext;

        public DuplicatasRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        public QuantidadeQueryResult CountDuplicatas(DuplicataDados dados, bool CR)
        {
            if (CR)
            {
                return new QuantidadeQueryResult() 
                {
                    Quantidade = serviceContext.ExecuteScalar(ScriptCountCR(),dados).DefaultInt()
                };
            }

            return new QuantidadeQueryResult()
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountCP(), dados).DefaultInt()
            };                      
        }

        public QuantidadeQueryResult CountDuplicatasNaoLegadas(DuplicataDados dados, bool CR)
        {
            if (CR)
            {
                return new QuantidadeQueryResult()
                {
                    Quantidade = serviceContext.ExecuteScalar(ScriptCountCrNaoLegado(), dados).DefaultInt()
                };
            }

            return new QuantidadeQueryResult()
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountCpNaoLegado(), dados).DefaultInt()
            };
        }

        /// <summary>
        /// The where text becomes the WHERE clause as written, so it may name only parameters that
        /// param supplies. An empty string leaves a bare WHERE and the SQL cannot run.
        /// </summary>
        public QuantidadeQueryResult CountFormaPagamento(string where, object param)
        {
            return new QuantidadeQueryResult()
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountFormaPagamento(where), param).DefaultInt()
            };
        }

        public QuantidadeQueryResult CountSubConta(string where, object param)
        {
            return new QuantidadeQueryResult()
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountSubContas(where), param).DefaultInt()
            };
        }

        /// <summary>
        /// Reads CodInterno from the table chosen by CR, using the caller's where clause; the
        /// result is a single scalar value.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoDuplicata(string where, object param, bool CR)
        {
            if (CR) 
            {
                // CONTAS A RECEBER
                return new CodInternoQueryResult()
                {
                    Cod = serviceContext.ExecuteScalar(ScriptSelectCodInternoDuplicataCR(where), param).DefaultLong()
                };
            }

            // CONTAS A PAGAR
            return new CodInternoQueryResult()
            { 
                Cod = serviceContext.ExecuteScalar(ScriptSelectCodInternoDuplicataCP(where), param).DefaultLong()
            };

        }

        /// <summary>
        /// Takes MAX(NumCP) over the whole of ContasPagar with no filter. On an empty table MAX
        /// yields NULL, and that NULL is what DefaultLong receives.
        /// </summary>
        public CodInternoQueryResult SelectUltimaDuplicataCP()
        {
            return new CodInternoQueryResult()
            {
                Cod = serviceContext.ExecuteScalar(ScriptSelectUltimaDuplicataCP()).DefaultLong()
            };
        }

        public void InsertContasMovimento(InsertContasMovimentoDto dados)
        {
            serviceContext.Execute(ScriptInsertContasMovimento(), dados);   
        }
        public long SelectPlanilhaUltimaDuplicataCR(SelectPlanilhaDto dados)
        {
            return serviceContext.ExecuteScalar(ScriptSelectPlanilhaUltimaDuplicataCR(), dados).DefaultLong();
        }

        public long SelectPlanilhaUltimaDuplicataCP(SelectPlanilhaDto dados)
        {
            return serviceContext.ExecuteScalar(ScriptSelectPlanilhaUltimaDuplicataCP(), dados).DefaultLong();
        }

        #region Scripts Privadas

        /// <summary>
        /// Accented identifiers such as Número, Planílha and Usuário are written exactly as the
        /// database names them.
        /// </summary>
        private string ScriptCountCP() 
        {
            return @"SELECT COUNT(1) 
              FROM ContasPagar 
              WHERE Número = @Numero
                AND Letra = @Letra
                AND Fornecedor = (SELECT TOP 1 CodCliente 
                                    FROM Clientes
                                    WHERE CodClienteLegado = @CodClienteFornecedor
                                    AND CodMigracao = @CodMigracao)";
        }
        private string ScriptCountCR()
        {
            return @"SELECT COUNT(1) 
              FROM ContasReceber
              WHERE Número = @Numero
                AND Letra = @Letra
                AND Cliente = (SELECT TOP 1 CodCliente
                               FROM Clientes
                               WHERE CodClienteLegado = @CodClienteFornecedor
                                 AND CodMigracao = @CodMigracao)";
        }
        private string ScriptCountCpNaoLegado()
        {
            return @"SELECT COUNT(1) FROM ContasPagar WHERE Número = @Numero AND Letra = @Letra AND Fornecedor = @CodClienteFornecedor";
        }
        private string ScriptCountCrNaoLegado()
        {
            return @"SELECT COUNT(1) FROM ContasReceber WHERE Número = @Numero AND Letra = @Letra AND Cliente = @CodClienteFornecedor";
        }

        /// <summary>
        /// The two CodInterno builders differ only in the table they read; the where fragment goes
        /// in unchanged.
        /// </summary>
        private string ScriptSelectCodInternoDuplicataCP(string where) 
        {
            return $@"
                SELECT CodInterno 
                FROM ContasPagar
                WHERE {where}
            ";
        }

        private string ScriptSelectCodInternoDuplicataCR(string where)
        {
            return $@"
                SELECT CodInterno 
                FROM ContasReceber
                WHERE {where}
            ";
        }

        private string ScriptSelectUltimaDuplicataCP() 
        {
            return $@"
                SELECT MAX(NumCP) 
                FROM ContasPagar
            ";
        }

        private string ScriptCountFormaPagamento(string where)
        {
            return $@"
                SELECT COUNT(1) 
                FROM FormasPagto
                WHERE {where}
            ";
        }

        /// <summary>
        /// Builds the same shape as the FormasPagto count, but against SubContas.
        /// </summary>
        private string ScriptCountSubContas(string where) 
        {
            return $@"
                Select Count(1) 
                From SubContas
                Where {where}
            ";
        }

        private string ScriptInsertContasMovimento() 
        {
            return @"
                Insert Into ContasMovimento
                    (Duplicata, DataMovimento, FormaPgto, Valor, Usuário, Juros, RecPag, ObsBaixaAvulsa)
                Values
                    (@Duplicata, @DataMovimento, @FormaPgto, @Valor, @Usuario, @Juros, @RecPag, @ObsBaixaAvulsa)
            ";
        }

        private string ScriptSelectPlanilhaUltimaDuplicataCR()
        {
            return $@"
                SELECT Planílha
                FROM ContasReceber
                WHERE Número = @Numero AND Cliente = @Cliente
            ";
        }
        private string ScriptSelectPlanilhaUltimaDuplicataCP()
        {
            return $@"
                SELECT Planílha
                FROM ContasPagar
                WHERE Número = @Numero AND Fornecedor = @Cliente
            ";
        }
        #endregion
    }
}
