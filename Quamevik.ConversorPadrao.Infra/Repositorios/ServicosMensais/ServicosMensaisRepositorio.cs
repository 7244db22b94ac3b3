/*
 * Reads and writes client billing data in SQL tables through one shared ServiceContext: the
 * Clientes values (ValorME, ValorComodato, ValorNF, FaturaLote), the per-client services in
 * ClientesServiçosAdicionais, the ServiçosAdicionais and TiposFaturamento catalogs, and the
 * history tables. Each public method pairs with a Script method that only returns SQL text, and it
 * passes an anonymous object or DTO whose property names must match the @ parameters in that text.
 * Query results are read from the first row only, and a missing row gives a newly constructed
 * result object instead of an exception. InsertTipoFaturamento is the only method that starts,
 * commits or rolls back a transaction.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.ServicosMenaisDtos;
using Quamevik.ConversorPadrao.Infra.Context;
using System;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.ServicosMensais
{
    public class ServicosMensaisRepositorio : IServicosMensaisRepositorio
    {
        /// <summary>
        /// Injected once and never replaced, so every method here, and the transaction opened by
        /// InsertTipoFaturamento, runs on this same context object.
        /// </summary>
        private readonly ServiceContext serviceContext;
        public ServicosMensaisRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        /// <summary>
        /// The insert returns no key, so the key is read back afterwards: the newest
        /// ClientesHistórico row with the same Motivo, Usuario and CodCliente. With rows 40 and 52
        /// matching those three values, the result is 52. If nothing matches, Cod keeps the default
        /// of a new CodInternoQueryResult.
        /// </summary>
        public CodInternoQueryResult InsertClienteHistorico(ClienteHistorico data)
        {
            var result = new CodInternoQueryResult();
            // data must expose every @ name in the insert. ValorAnteriorMensal fills the
            // ValorAnteriorME column.
            serviceContext.Execute(ScriptInsertClienteHistorico(), data);

            // Only these three fields locate the new row, so they must equal the values that were
            // just stored.
            var selectResult = serviceContext.Query(ScriptSelectCodInternoClientesHistorico(),
                new { Motivo = data.Motivo, Usuario = data.Usuario, CodCliente = data.CodCliente });

            if (selectResult.Rows.Count > 0)
            {
                var columns = selectResult.Rows[0];
                // Only the first row is read, and ORDER BY CodInterno DESC makes that row the
                // highest key.
                result.Cod = columns["CodInterno"].DefaultLong();
            }


            return result;
        }

        private string ScriptInsertClienteHistorico()
        {
            return @"
                INSERT INTO ClientesHistórico (CodCliente, Data, Motivo, Usuário, ValorAnterior, NovoValor, ValorAnteriorME, NovoValorME, ValorAnteriorComodato, NovoValorComodato) 
                VALUES (@CodCliente, @Data, @Motivo, @Usuario, @ValorAnterior, @NovoValor, @ValorAnteriorMensal, @NovoValorME, @ValorAnteriorComodato, @NovoValorComodato)
            ";
        }

        /// <summary>
        /// Reads the price, quantity and total discount of one service for one client. If several
        /// rows match, only the first returned is used. With none, the result holds its type's
        /// defaults.
        /// </summary>
        public CobrancaServicoMensalQueryResult SelectCobrancaMensal(long codCliente, long CodServico)
        {
            var result = serviceContext.Query(ScriptSelectCobranca(), new { CodCliente = codCliente, CodServico = CodServico });
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];
                return new CobrancaServicoMensalQueryResult
                {
                    ValorServico = columns["ValorServiço"].DefaultDecimal(),
                    Quantidade = columns["Quantidade"].DefaultDecimal(),
                    ValorDesconto = columns["DescontoTotal"].DefaultDecimal()
                };
            }
            else
            {
                return new CobrancaServicoMensalQueryResult();
            }

        }

        public string ScriptSelectCobranca()
        {
            return @"
                SELECT ValorServiço, Quantidade, DescontoTotal 
                FROM ClientesServiçosAdicionais 
                WHERE CodCliente = @CodCliente And CodServiço = @CodServico
            ";
        }


        /// <summary>
        /// The query uses Top 1, so at most one Clientes row is read. The ValorComodato column
        /// fills the property spelled ValorComadato.
        /// </summary>
        public ServicoMensalDadosQueryResult SelectServicosDados(long codCliente)
        {

            var result = serviceContext.Query(ScriptSelectServicosDados(), new { CodCliente = codCliente });
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];
                return new ServicoMensalDadosQueryResult
                {
                    FaturaLote = columns["FaturaLote"].DefaultInt(),
                    ClienteMestre = columns["ClienteMestre"].DefaultLong(),
                    ValorMe = columns["ValorME"].DefaultDecimal(),
                    ValorNF = columns["ValorNF"].DefaultDecimal(),
                    ValorComadato = columns["ValorComodato"].DefaultDecimal()
                };
            }
            else
            {
                return new ServicoMensalDadosQueryResult();
            }

        }

        public string ScriptSelectServicosDados()
        {
            return @"
                SELECT Top 1 FaturaLote, ClienteMestre, ValorME, ValorNF, ValorComodato 
                FROM Clientes 
                WHERE CodCliente = @CodCliente
            ";
        }

        /// <summary>
        /// ativo is stored as given into FaturaLote. SelectServicosDados reads the same column back
        /// as an int.
        /// </summary>
        public void UpdateStatusFaturamentoLote(int ativo, long codCliente)
        {
            serviceContext.Execute(ScriptUpdateFaturamentoLote(), new { Ativo = ativo, CodCliente = codCliente });
        }

        public string ScriptUpdateFaturamentoLote()
        {
            return @"
                UPDATE Clientes 
                SET FaturaLote = @Ativo
                WHERE CodCliente = @CodCliente
            ";
        }

        /// <summary>
        /// data must carry CodCli and CodServico for the WHERE clause, plus the amounts that are
        /// added to the existing values.
        /// </summary>
        public void UpdateServicoAdicionais(ServicoAdicionalCli data)
        {
            serviceContext.Execute(ScriptUpdateServicoAdicionais(), data);
        }

        public string ScriptUpdateServicoAdicionais()
        {
            return @"
                UPDATE ClientesServiçosAdicionais 
                SET ValorServiço += @ValorServico, Manutenção = (Case When Manutenção Is Null Then @Manutencao Else Manutenção End), Observações = Left(Concat(Observações, CHAR(13) + CHAR(10), @Observacoes), 200), DataCadastro = (Case When DataCadastro Is Null Then @DataCadastro Else DataCadastro End), Quantidade += @Quantidade, DescontoTotal += @DescontoTotal
                WHERE CodCliente = @CodCli And CodServiço = @CodServico
            ";
        }

        /// <summary>
        /// Overwrites ValorME for one client. UpdateValorMe sets the same column from a
        /// FaturamentoDados keyed by CodCli.
        /// </summary>
        public void UpdateValorMensal(decimal valorMe, long codCliente)
        {
            serviceContext.Execute(ScriptUpdateValorMensal(), new { ValorME = valorMe, CodCliente = codCliente });
        }

        public string ScriptUpdateValorMensal()
        {
            return @"
                UPDATE Clientes 
                SET ValorME = @ValorME
                WHERE CodCliente = @CodCliente
            ";
        }

        /// <summary>
        /// Sets ValorME and ValorComodato in one statement, so both change together or neither
        /// does.
        /// </summary>
        public void UpdateValoresMensais(decimal valorMe, decimal valorComodato, long codCliente)
        {
            serviceContext.Execute(ScriptUpdateValoresMensais(), new { ValorME = valorMe, ValorComodato = valorComodato, CodCli = codCliente });
        }

        public string ScriptUpdateValoresMensais()
        {
            return @"
                UPDATE Clientes 
                SET ValorME = @ValorME, ValorComodato = @ValorComodato
                WHERE CodCliente = @CodCli
            ";
        }

        /// <summary>
        /// data must expose ValorNF and CodCli.
        /// </summary>
        public void UpdateValorNf(FaturamentoDados data)
        {
            serviceContext.Execute(ScriptUpdateValorNf(), data);
        }

        public string ScriptUpdateValorNf()
        {
            // One amount is copied into ValorNF and into all seven tax base columns, so right
            // after this call every base equals the NF value.
            return @"
                UPDATE Clientes 
                SET ValorNF = @ValorNF, BaseCalculo = @ValorNF, BaseCOFINS = @ValorNF, BaseCSLL = @ValorNF, BaseINSS = @ValorNF, BaseIRPF = @ValorNF, BaseISS = @ValorNF, BasePIS = @ValorNF 
                WHERE CodCliente = @CodCli
            ";
        }

        public void UpdateValorMe(FaturamentoDados data)
        {
            serviceContext.Execute(ScriptUpdateValorMe(), data);
        }

        public string ScriptUpdateValorMe()
        {
            return @"
                UPDATE Clientes 
                SET ValorMe = @ValorMe
                WHERE CodCliente = @CodCli
            ";
        }

        /// <summary>
        /// Counts rows for the client and service pair. A count of 0 means UpdateServicoAdicionais
        /// would match no row for the same pair.
        /// </summary>
        public QuantidadeQueryResult CountServicosAdicionaisCliente(long codServico, long codCliente)
        {
            return new QuantidadeQueryResult
            {

                Quantidade = serviceContext.ExecuteScalar(ScriptCountServicosAdicionaisCliente(),
                new
                {
                    CodCli = codCliente,
                    CodServico = codServico,
                }).DefaultInt()
            };
        }

        private string ScriptCountServicosAdicionaisCliente()
        {
            return @"
                SELECT COUNT(1)
                FROM ClientesServiçosAdicionais
                WHERE CodCliente = @CodCli AND CodServiço = @CodServico
            ";
        }

        /// <summary>
        /// dados must supply CodHistorico and the before and after values of the price, quantity
        /// and discount.
        /// </summary>
        public void InsertClientesServicoAdicionaisHistorico(ClientesHistoricoServicosAdicionais dados)
        {
            serviceContext.Execute(ScriptInsertClientesServicoAdicionaisHistorico(), dados);
        }

        private string ScriptInsertClientesServicoAdicionaisHistorico()
        {
            return @"
                INSERT INTO ClientesHistóricoServiçosAdicionais (CodHistórico, CodServiço, ValorAnterior, NovoValor, QuantidadeAnterior, NovaQuantidade, DescontoAnterior, NovoDesconto) 
                VALUES (@CodHistorico, @CodServico, @ValorAnterior, @NovoValor, @QuantidadeAnterior, @NovaQuantidade, @DescontoAnterior, @NovoDesconto)
            ";
        }

        /// <summary>
        /// Looks a service up by its exact description. If descriptions repeat, only the first row
        /// returned is used. If none matches, Cod keeps its default.
        /// </summary>
        public CodInternoQueryResult SelectCodInternoServicoAdicional(string descricao)
        {
            var result = serviceContext.Query(ScriptSelectCodInternoServicoAdicional(), new { Descricao = descricao });
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];
                return new CodInternoQueryResult
                {
                    Cod = columns["CodInterno"].DefaultLong(),
                };
            }
            else
            {
                return new CodInternoQueryResult();
            }
        }

        private string ScriptSelectCodInternoClientesHistorico()
        {
            return @"
                SELECT TOP 1 CodInterno 
                FROM ClientesHistórico 
                WHERE Motivo = @Motivo AND Usuário = @Usuario AND CodCliente = @CodCliente
                ORDER BY CodInterno DESC
            ";
        }

        /// <summary>
        /// No ORDER BY is used, so with duplicate descriptions the database decides which row comes
        /// first.
        /// </summary>
        private string ScriptSelectCodInternoServicoAdicional()
        {
            return @"
                SELECT CodInterno 
                FROM ServiçosAdicionais 
                WHERE Descrição = @Descricao
            ";
        }

        /// <summary>
        /// Returns nothing. The new CodInterno can be obtained by calling
        /// SelectCodInternoServicoAdicional again with the same text.
        /// </summary>
        public void InsertServicoAdicional(string descricao)
        {
            serviceContext.Execute(ScriptInsertServicoAdicional(), new { Descricao = descricao });
        }

        private string ScriptInsertServicoAdicional()
        {
            return @"
                INSERT INTO ServiçosAdicionais (Descrição) 
                VALUES (@Descricao)
            ";
        }

        /// <summary>
        /// A billing type stored with Unidade 0 matches any unit. For unidade 5, rows with Unidade
        /// 0 or 5 qualify, provided TipoFaturamento matches.
        /// </summary>
        public CodInternoQueryResult SelectCodTipoFaturamento(string tipoFaturamento, long unidade)
        {
            return new CodInternoQueryResult
            {
                Cod = serviceContext.ExecuteScalar(ScriptSelectCodTipoFaturamento(),
                new { TipoFaturamento = tipoFaturamento, Unidade = unidade }).DefaultLong(null),
            };
        }

        private string ScriptSelectCodTipoFaturamento()
        {
            return @"
                SELECT CodTipoFaturamento 
                FROM TiposFaturamento 
                WHERE (Unidade = 0 Or Unidade = @Unidade) AND TipoFaturamento = @TipoFaturamento
            ";
        }

        /// <summary>
        /// Reads the highest CodTipoFaturamento. MAX yields NULL on an empty table, and that NULL
        /// is what DefaultLong(null) receives here.
        /// </summary>
        public CodInternoQueryResult SelectUltimoCodTipoFaturamento()
        {
            return new CodInternoQueryResult
            {
                Cod = serviceContext.ExecuteScalar(ScriptSelectUltimoTipoFaturamento()).DefaultLong(null),
            };
        }

        private string ScriptSelectUltimoTipoFaturamento()
        {
            return @"
                SELECT MAX(CodTipoFaturamento) 
                FROM TiposFaturamento
            ";
        }

        /// <summary>
        /// The insert names CodTipoFaturamento explicitly, so the key is whatever the caller passes
        /// in codTipoFat.
        /// </summary>
        public void InsertTipoFaturamento(string tipoFaturamento, long codTipoFat, long unidade)
        {
            try
            {
                // A failure is rolled back and thrown again to the caller.
                serviceContext.StartTransaction();
                serviceContext.Execute(ScriptInsertTipoFaturamento(), new { TipoFaturamento = tipoFaturamento, CodTipoFaturamento = codTipoFat, Unidade = unidade });
                serviceContext.Commit();
            }
            catch
            {
                serviceContext.Rollback();
                // throw without an operand rethrows the same exception with its original stack
                // trace, after the rollback has run.
                throw;
            }

        }

        /// <summary>
        /// The where text becomes part of the SQL exactly as passed. Its values travel separately
        /// in the param object of CountTipoFaturamento, so every @ name used in where must exist on
        /// param.
        /// </summary>
        private string ScriptCountTipoFaturamento(string where)
        {
            return $@"
                SELECT COUNT(1) 
                FROM TiposFaturamento 
                WHERE {where}
            ";
        }

        /// <summary>
        /// Runs a COUNT over TiposFaturamento with a filter and parameters the caller supplies,
        /// turning the scalar into an int through DefaultInt(null).
        /// </summary>
        public QuantidadeQueryResult CountTipoFaturamento(string where, object param)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = serviceContext.ExecuteScalar(ScriptCountTipoFaturamento(where),param).DefaultInt(null)
            };
        }

        private string ScriptInsertTipoFaturamento()
        {
            return @"
                INSERT INTO TiposFaturamento (CodTipoFaturamento, TipoFaturamento, Unidade) 
                VALUES (@CodTipoFaturamento, @TipoFaturamento, @Unidade)
            ";
        }

        /// <summary>
        /// status is written into the Inativo column as given.
        /// </summary>
        public void AlteraStatusTipoFaturamento(long codTipoFat, string status)
        {
            serviceContext.Execute(ScriptAlteraStatusTipoFaturamento(), new { CodTipoFaturamento = codTipoFat, Status = status });
        }

        private string ScriptAlteraStatusTipoFaturamento()
        {
            return @"
                UPDATE TiposFaturamento 
                SET Inativo = @Status
                WHERE CodTipoFaturamento = @CodTipoFaturamento
            ";
        }

        /// <summary>
        /// Reads the client's DataCadastro and converts the scalar with DefaultDateTime(null). The
        /// method's return type is a non-nullable DateTime.
        /// </summary>
        public DateTime ObterDataCadastroCliente(long codCliente)
        {
            return serviceContext.ExecuteScalar(ScriptObterDataCadastroCliente(), new { CodCliente = codCliente }).DefaultDateTime(null);
        }

        private string ScriptObterDataCadastroCliente()
        {
            return @"
                SELECT DataCadastro
                FROM Clientes
                WHERE CodCliente = @CodCliente
            ";
        }

        /// <summary>
        /// Returns CodServiço from the first row that matches the client and service. With no row,
        /// CodServico keeps the default of a new result.
        /// </summary>
        public CodInternoServicoMensalQueryResult ObterServicosMensaisCliente(long codCliente, long codServico)
        {
            var result = serviceContext.Query(ObterServicosMensaisClienteScript(), new { codCliente, codServico });
            CodInternoServicoMensalQueryResult servicoMensal = new CodInternoServicoMensalQueryResult();
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];

                servicoMensal.CodServico = columns["CodServiço"].DefaultLong();
                
            }
            return servicoMensal;
        }

        private string ObterServicosMensaisClienteScript()
        {
            return @"
            SELECT
                CodServiço
            FROM ClientesServiçosAdicionais 
            WHERE CodCliente = @CodCliente
            AND CodServiço = @CodServico
        ";
        }

        /// <summary>
        /// The query already filters on codServico, so any returned row carries that same code and
        /// the comparison below is true. The inner join also requires the client to exist in
        /// Clientes.
        /// </summary>
        public bool ClienteUtilizaServicoDaPlanilha(long codCliente, long codServico)
        {
            var result = serviceContext.Query(ClienteUtilizaServicoDaPlanilhaScript(),
                new
                {
                    CodCliente = codCliente,
                    CodServico = codServico
                });

            CodInternoServicoMensalQueryResult servicoMensal = new CodInternoServicoMensalQueryResult();
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];
                servicoMensal.CodServico = columns["CodServiço"].DefaultLong();
            }
            // With no rows, CodServico keeps its default, so the result depends on whether
            // codServico equals that default.
            if (servicoMensal.CodServico.Equals(codServico))
            {
                return true;
            }
            return false;
        }

        private string ClienteUtilizaServicoDaPlanilhaScript()
        {
            return $@"SELECT
                CSA.CodServiço
              FROM ClientesServiçosAdicionais CSA
              INNER JOIN Clientes C ON C.CodCliente = CSA.CodCliente
              WHERE C.CodCliente = @CodCliente AND CSA.CodServiço = @CodServico";
        }

        /// <summary>
        /// Returns the first service row of the client. The query has no ORDER BY, so when the
        /// client has several services, the database decides which one comes back. With none,
        /// CodServico keeps its default.
        /// </summary>
        public CodInternoServicoMensalQueryResult ObterServicoCadastroCliente(long codCliente)
        {
            var result = serviceContext.Query(ObterServicoCadastroClienteScript(),
                new
                {
                    CodCliente = codCliente
                });

            CodInternoServicoMensalQueryResult servicoMensal = new CodInternoServicoMensalQueryResult();
            if (result.Rows.Count > 0)
            {
                var columns = result.Rows[0];
                servicoMensal.CodServico = columns["CodServiço"].DefaultLong();
            }
            return servicoMensal;
        }

        private string ObterServicoCadastroClienteScript()
        {
            return $@"SELECT
                CSA.CodServiço
              FROM ClientesServiçosAdicionais CSA
              INNER JOIN Clientes C ON C.CodCliente = CSA.CodCliente
              WHERE C.CodCliente = @CodCliente";
        }
    }
}
