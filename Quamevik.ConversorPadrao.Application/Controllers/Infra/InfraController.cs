/*
 * Acts as a single facade between the conversion application and the database. The constructor
 * opens one ServiceContext from a connection string and hands that same context to every
 * repository. Each public method then forwards to one repository, sometimes adding a filter, a
 * default value or an error wrap. The last instance built is published through the static
 * Instancia, and the static IdMigracao tuple holds the current migration, whose Item1 steers the
 * legacy-code lookups for clients, vehicles and products. Inserts and schema changes turn a
 * SqlException into an Exception naming the item, and FechaConexao disposes the shared context, so
 * it belongs at the end of a session.
 */
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Interfaces;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Infra.Repositorios.Chaves;
using Quamevik.ConversorPadrao.Infra.Repositorios.Chips;
using Quamevik.ConversorPadrao.Infra.Repositorios.Clientes;
using Quamevik.ConversorPadrao.Infra.Repositorios.Duplicatas;
using Quamevik.ConversorPadrao.Infra.Repositorios.Generic;
using Quamevik.ConversorPadrao.Infra.Repositorios.Liberacoes;
using Quamevik.ConversorPadrao.Infra.Repositorios.Login;
using Quamevik.ConversorPadrao.Infra.Repositorios.PerguntasSac;
using Quamevik.ConversorPadrao.Infra.Repositorios.Produtos;
using Quamevik.ConversorPadrao.Infra.Repositorios.Rastreadores;
using Quamevik.ConversorPadrao.Infra.Repositorios.ServicosMensais;
using Quamevik.ConversorPadrao.Infra.Repositorios.Veiculos;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;

namespace Quamevik.ConversorPadrao.Application.Controllers.Infra
{

    /// <summary>
    /// Holds no state of its own beyond the shared context, the repositories and the two statics,
    /// so several instances over different connection strings can exist at once, though Instancia
    /// points only at the newest.
    /// </summary>
    public class InfraController
    {
        #region Fields
        /// <summary>
        /// Shared by every repository below, so disposing or breaking it affects all of them at
        /// once.
        /// </summary>
        private readonly ServiceContext _controllerContext;
        private readonly IGenericRepositorio _genericRepositorio;
        private readonly IClientesRepositorio _clientesRepositorio;
        private readonly IProdutosRepositorio _produtosRepositorio;
        private readonly IChavesRepositorio _chavesRepositorio;
        private readonly IChipsRepositorio _chipsRepositorio;
        private readonly IVeiculosRepositorio _veiculosRepositorio;
        private readonly IDuplicatasRepositorio _duplicatasRepositorio;
        private readonly IRastreadoresRepositorio _rastreadoresRepositorio;
        private readonly IPerguntasSacRepositorio _perguntasSacRepositorio;
        private readonly IServicosMensaisRepositorio _servicosMensaisRepositorio;
        private readonly ILiberacoesRepositorio _liberacoesRepositorio;
        private readonly ILoginRepositorio _loginRepositorio;
        /// <summary>
        /// Assigned at the end of each constructor call, so it refers to the most recently created
        /// controller; it stays null until one has been constructed.
        /// </summary>
        public static InfraController Instancia { get; private set; }
        /// <summary>
        /// Read anew on each access, so SelectUnidades sees whatever session
        /// SessaoUsuario.Instancia holds at call time, not the one present at construction.
        /// </summary>
        private SessaoUsuario Sessao => SessaoUsuario.Instancia;
        /// <summary>
        /// Current migration: Item1 is compared with EnumMigracoes.Manual and used as the
        /// CodMigracao filter in SelectCodCliente, SelectCodVeiculo, SelectCodProduto and
        /// SelectCodProdutoSobreposicao. It must be assigned before any of these runs with a
        /// non-empty legacy code, since reading Item1 from a null tuple throws.
        /// </summary>
        public static Tuple<int, string> IdMigracao { get; set; }

        /// <summary>
        /// Entidades de DadosEntidades que guardam o último código gerado (UpdateCodEntidade).
        /// </summary>
        public enum UnidadeEnum
        {
            /// <summary>
            /// The numeric values are the entity codes passed as int to SelectDadoEntidadeIncrement
            /// and UpdateCodEntidade, so they have to match the codes stored for those entities and
            /// must not be renumbered.
            /// </summary>
            CliProdutos = 9,
            /// <summary>
            /// SelectDadoEntidadeIncrement compares its entity argument with this value to also
            /// consult the highest existing client code before handing out a new one.
            /// </summary>
            CliQuamevik = 11
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The context is built first because every repository constructor receives it. Instancia
        /// is assigned only after all fields are set, so an exception while building leaves
        /// Instancia pointing at the previous controller.
        /// </summary>
        public InfraController(string connectionString)
        {
            _controllerContext = new ServiceContext(connectionString);
            _genericRepositorio = new GenericRepositorio(_controllerContext);
            _clientesRepositorio = new ClientesRepositorio(_controllerContext);
            _produtosRepositorio = new ProdutosRepositorio(_controllerContext);
            _chavesRepositorio = new ChavesRepositorio(_controllerContext);
            _chipsRepositorio = new ChipsRepositorio(_controllerContext);
            _veiculosRepositorio = new VeiculosRepositorio(_controllerContext);
            _duplicatasRepositorio = new DuplicatasRepositorio(_controllerContext);
            _rastreadoresRepositorio = new RastreadoresRepositorio(_controllerContext);
            _perguntasSacRepositorio = new PerguntasSacRepositorio(_controllerContext);
            _servicosMensaisRepositorio = new ServicosMensaisRepositorio(_controllerContext);
            _liberacoesRepositorio = new LiberacoesRepositorio(_controllerContext);
            _loginRepositorio = new LoginRepositorio(_controllerContext);
            Instancia = this;
        }
        #endregion

        public bool TestaConexao()
        {
            try
            {
                // Any non-null scalar counts as a working connection, even a count of zero
                // Unidades rows; a query failure is not turned into false but propagates to the
                // caller.
                return _controllerContext.ExecuteScalar("SELECT Count(*) FROM Unidades") != null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void FechaConexao()
        {
            try
            {
                // Disposes the context shared by all repositories of this instance, so every later
                // call through this controller works on a disposed context and a new
                // InfraController is needed to continue.
                _controllerContext.Dispose();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool StatusConexao()
        {
            // Unlike TestaConexao, this method sends no SQL itself and only returns what the
            // context reports.
            return _controllerContext.GetStatus();
        }

        #region Chaves
        public ChaveListQueryResult ListaChaves(long codCliente)
        {
            return _chavesRepositorio.SelectChaveList(codCliente);
        }

        public void UpdateListaChaves(UpdateChaveList chaves)
        {
            _chavesRepositorio.UpdateChaveList(chaves);
        }

        /// <summary>
        /// Retorna a quantidade de digitos com base no Sigma.
        /// </summary>
        /// <param name="empMon">Código do sigma.</param>
        /// <param name="uniCliService">Código da unidade.</param>
        /// <returns>Quantidade de digitos</returns>
        public int SelectDigitosSigma(string empMon, long uniCliService)
        {
            // Only the Quantidade field of the repository result is returned, read as the number
            // of digits for that Sigma and unit.
            return _chavesRepositorio.DigitosSigma(empMon, uniCliService).Quantidade;
        }

        /// <summary>
        /// Verifica se vai ser feito a pesquisa entre todas as unidades ou apenas na selecionada.
        /// </summary>
        /// <param name="unidade">Código da unidade.</param>
        public bool SelectPesquisaChaveGeral(long unidade)
        {
            // The repository answers with a count-style Quantidade, which DefaultBoolean turns
            // into the flag; callers can feed the result to SelectCodClienteChave as its
            // pesquisaGeral argument.
            return _chavesRepositorio.SelectPesquisaChaveGeral(unidade).Quantidade.DefaultBoolean();
        }

        /// <summary>
        /// Verifica se a chave existe no legado.
        /// </summary>
        /// <param name="chave">Chave legado</param>
        /// <param name="particao">Código da partição do cliente.</param>
        /// <param name="unidade">Código da unidade.</param>
        /// <param name="idSigma">Cód sigma.</param>
        /// <returns>Código somente se a chave existir no legado.</returns>
        public long SelectCodClienteChave(string chave, string particao, long idSigma, bool pesquisaGeral, long unidade = 0)
        {
            // With pesquisaGeral the unidade argument is not passed at all and the search spans
            // every unit; otherwise the unit is part of the filter, and its default of 0 is passed
            // through unchanged when the caller omits it.
            if (pesquisaGeral)
            {
                return _chavesRepositorio.SelectCodClienteChavePesquisaGeral(chave, particao, idSigma).Cod;
            }

            return _chavesRepositorio.SelectCodClienteChave(chave, particao, idSigma, unidade).Cod;
        }

        public int CountClientesChave(string where, object parametros)
        {
            // where is a SQL condition with placeholders bound from parametros, the same pattern
            // used by the other Count and SelectCodInterno methods that take a where string and a
            // parameter object.
            return _chavesRepositorio.CountClientesChave(where, parametros).Quantidade;
        }
        #endregion Chaves

        #region Chips
        public int CountChip(string where, object param)
        {
            return _chipsRepositorio.CountChip(where, param).Quantidade;
        }

        public long SelectCodInternoChip(decimal codChipLegado, string linha, string serial)
        {
            // The chip is matched on its legacy code, line and serial together, and only the Cod
            // of the match is returned.
            return _chipsRepositorio.SelectCodInterno(codChipLegado, linha, serial).Cod;
        }

        public PlacaVeiculoQueryResult SelectPlacaVeiculo(long codCli, long codVeicLeg)
        {
            return _chipsRepositorio.SelectPlacaVeiculo(codCli, codVeicLeg);
        }
        public void UpdateLogChip(string logs, long codInterno)
        {
            // Writes the log text against the chip identified by its internal code, the value
            // SelectCodInternoChip returns.
            _chipsRepositorio.UpdateLogChip(logs, codInterno);
        }

        #endregion Chips

        #region Clientes

        /// <summary>
        /// Verifica a quantidade de clientes que foram convertidos.
        /// </summary>
        /// <returns>Retorna a quantidade de clientes migrados da base de dados.</returns>
        public int CountClientesTotal()
        {
            return _clientesRepositorio.CountClientesConvertidos();
        }

        /// <summary>
        /// Verifica se os clientes possuem um login cadastrado nos usuários do sistema
        /// </summary>
        /// <param name="codCli">Código do cliente a ser pesquisado</param>
        public UsuarioCadastroQueryResult SelectUsuarioCadastro(long codCli)
        {
            return _clientesRepositorio.ClienteUsuarioCadastro(codCli);
        }

        public ClienteConvertidoQueryResult ClienteConvertidoVerificacao(long codCli)
        {
            return _clientesRepositorio.ClienteConvertidoVerificacao(codCli);
        }

        public ValorGrQueryResult SelectValorGr(long codCliente)
        {
            return _clientesRepositorio.SelectValorGr(codCliente);
        }

        public bool ValidaExistenciaClienteGr(long codCliente)
        {
            // Turns the repository count into existence: any positive count gives true, zero gives
            // false.
            return _clientesRepositorio.CountClienteGr(codCliente) > 0;
        }
        #endregion Clientes

        #region ServicosMensais
        public void UpdateClienteValorNf(decimal valorNf, long codCliente)
        {
            // Only CodCli and ValorNF are set in the FaturamentoDados; its other members are left
            // at their defaults.
            _servicosMensaisRepositorio.UpdateValorNf(new FaturamentoDados
            {
                CodCli = codCliente,
                ValorNF = valorNf
            });
        }

        public void UpdateClienteValorMe(decimal valorMe, long codCliente)
        {
            // Same pattern as UpdateClienteValorNf, but fills ValorMe and calls the repository's
            // ValorMe update.
            _servicosMensaisRepositorio.UpdateValorMe(new FaturamentoDados
            {
                CodCli = codCliente,
                ValorMe = valorMe
            });
        }

        /// <summary>
        /// Retorna o código do cliente na tabela "Clientes".
        /// </summary>
        /// <param name="codClienteLegado">Código do cliente no sistema anterior</param>
        /// <param name="unidade">Código da unidade selecionada</param>
        /// <returns>Código, caso exista no banco de dados</returns>
        public string SelectCodCliente(string codClienteLegado, long unidade, bool sobreposicaoDados, bool permiteNull = true)
        {
            // Starts from an empty result, so an empty legacy code skips every query and ends in
            // the same return branch as a lookup that found nothing.
            var retornoCodigoCliente = new CodInternoQueryResult();

            if (!string.IsNullOrEmpty(codClienteLegado))
            {
                // For a manual migration the string is compared with CodCliente itself inside the
                // given unit, so the caller passes an existing client code. For other migrations
                // the match is on CodClienteLegado plus the current migration id, with the unit
                // added only when sobreposicaoDados is false.
                if (IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                    retornoCodigoCliente = _clientesRepositorio.SelectCodCliente("CodCliente = @CodClienteLegado AND Unidade = @Unidade", new
                    {
                        CodClienteLegado = codClienteLegado,
                        Unidade = unidade
                    });
                else if (!sobreposicaoDados)
                {
                    retornoCodigoCliente = _clientesRepositorio.SelectCodCliente("CodClienteLegado = @CodClienteLegado AND CodMigracao = @CodMigracao AND Unidade = @Unidade", new
                    {
                        CodClienteLegado = codClienteLegado,
                        CodMigracao = IdMigracao.Item1,
                        Unidade = unidade
                    });
                }
                else
                {
                    retornoCodigoCliente = _clientesRepositorio.SelectCodCliente("CodClienteLegado = @CodClienteLegado AND CodMigracao = @CodMigracao", new
                    {
                        CodClienteLegado = codClienteLegado,
                        CodMigracao = IdMigracao.Item1
                    });
                }

            }

            // Example: a legacy code "123" with no match returns null when permiteNull is true and
            // "123" through DefaultString when it is false; a match with Cod 4507 returns "4507"
            // in both cases.
            return retornoCodigoCliente.Cod == 0
                ? (permiteNull
                ? null : codClienteLegado.DefaultString())
                : retornoCodigoCliente.Cod.DefaultString();
        }

        /// <summary>
        /// Resolves a legacy vehicle code with the same migration-driven choice as
        /// SelectCodCliente, but no branch filters by unit.
        /// </summary>
        public string SelectCodVeiculo(string codVeiculoLegado, bool sobreposicaoDados, bool permiteNull = true)
        {
            var retornoCodigoVeiculo = new CodInternoQueryResult();

            if (!string.IsNullOrEmpty(codVeiculoLegado))
            {
                // A manual migration treats the input as the vehicle's own CodInterno; other
                // migrations match CodVeiculoLegado within the current migration id.
                if (IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                    retornoCodigoVeiculo = _veiculosRepositorio.SelectCodInternoVeiculo("CodInterno = @CodVeiculoLegado", new
                    {
                        CodVeiculoLegado = codVeiculoLegado
                    });
                else if (!sobreposicaoDados)
                    retornoCodigoVeiculo = _veiculosRepositorio.SelectCodInternoVeiculo("CodVeiculoLegado = @CodVeiculoLegado AND CodMigracao = @CodMigracao", new
                    {
                        CodVeiculoLegado = codVeiculoLegado,
                        CodMigracao = IdMigracao.Item1
                    });
                else
                {
                    retornoCodigoVeiculo = _veiculosRepositorio.SelectCodInternoVeiculo("CodVeiculoLegado = @CodVeiculoLegado AND CodMigracao = @CodMigracao", new
                    {
                        CodVeiculoLegado = codVeiculoLegado,
                        CodMigracao = IdMigracao.Item1
                    });
                }
            }

            // Same return rule as SelectCodCliente: a miss gives null or the legacy string
            // depending on permiteNull, a hit gives the internal code as text.
            return retornoCodigoVeiculo.Cod == 0
                ? (permiteNull
                ? null : codVeiculoLegado.DefaultString())
                : retornoCodigoVeiculo.Cod.DefaultString();
        }

        public long SelectCodClienteTelvoTra(string conversionUser, int IdClienteTelvotra)
        {
            // Returns only Cod from the repository lookup by conversion user and
            // IdClienteTelvotra.
            return (_clientesRepositorio.SelectCodClienteTelvoTra(conversionUser, IdClienteTelvotra).Cod);
        }

        /// <summary>
        /// Retorna o número da empresa na tabela "Clientes".
        /// </summary>
        /// <param name="codCliente">Código do cliente na tabela Clientes.</param>
        public long SelectClienteEmpresa(long codCliente)
        {
            // Returns only the Empresa field of the result for the given client.
            return _clientesRepositorio.SelectClienteEmpresa(codCliente).Empresa;
        }

        public ClienteDadosFaturamento SelectClienteDadosFaturamento(long codCliente)
        {
            return _clientesRepositorio.SelectClienteDadosFaturamento(codCliente);
        }

        public string SelectCodClienteLegado(string codCliente)
        {
            return _clientesRepositorio.SelectCodClienteLegado(codCliente);
        }

        public int CountDuplicata(string numero, string letra, string codFornecedor, int codMigracao, bool cr = false)
        {
            // Packs the four search values into a DuplicataDados and returns its Quantidade; cr is
            // handed to the repository as is.
            return _duplicatasRepositorio.CountDuplicatas(new DuplicataDados
            {
                Numero = numero,
                Letra = letra,
                CodClienteFornecedor = codFornecedor,
                CodMigracao = codMigracao
            }, cr).Quantidade;
        }

        public int CountDuplicataNaoLegadas(string numero, string letra, string codFornecedor, int codMigracao, bool cr = false)
        {
            // Same packing as CountDuplicata, but calls the repository's count of non-legacy
            // duplicates.
            return _duplicatasRepositorio.CountDuplicatasNaoLegadas(new DuplicataDados
            {
                Numero = numero,
                Letra = letra,
                CodClienteFornecedor = codFornecedor,
                CodMigracao = codMigracao
            }, cr).Quantidade;
        }

        public CodInternoQueryResult SelectCodInternoDuplicata(string where, object param, bool cr = false)
        {
            return _duplicatasRepositorio.SelectCodInternoDuplicata(where, param, cr);
        }

        public CodInternoQueryResult SelectUltimaDuplicataCP()
        {
            return _duplicatasRepositorio.SelectUltimaDuplicataCP();
        }

        public int CountSubConta(string where, object param)
        {
            return _duplicatasRepositorio.CountSubConta(where, param).Quantidade;
        }

        public int CountFormaPagamento(string where, object param)
        {
            return _duplicatasRepositorio.CountFormaPagamento(where, param).Quantidade;
        }

        public void InsertContasMovimento(InsertContasMovimentoDto dto)
        {
            try
            {
                // A row is inserted only when Valor is positive, Duplicata is non-zero and the
                // year of DataMovimento is after 1900; otherwise the call returns without writing
                // or reporting anything. Example: Valor 150.00 with Duplicata 0 is skipped, and an
                // unset date, whose year is 1, is skipped too.
                if (dto.Valor > 0 && dto.Duplicata != 0 && dto.DataMovimento.Year > 1900)
                    _duplicatasRepositorio.InsertContasMovimento(dto);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only SqlException is wrapped, keeping its message after a fixed prefix; other
                // exceptions pass through unchanged.
                throw new Exception("Erro ao gerar Contas Movimento - " + ex.Message);
            }
        }

        public long SelectPlanilhaUltimaDuplicataCR(string numeroDuplicata, string cliente)
        {
            // Builds a SelectPlanilhaDto from the number and the client and returns the
            // repository's long directly; the CP variant below does the same against its own
            // repository method.
            return _duplicatasRepositorio.SelectPlanilhaUltimaDuplicataCR(new SelectPlanilhaDto
            {
                Numero = numeroDuplicata,
                Cliente = cliente
            });
        }

        public long SelectPlanilhaUltimaDuplicataCP(string numeroDuplicata, string cliente)
        {
            return _duplicatasRepositorio.SelectPlanilhaUltimaDuplicataCP(new SelectPlanilhaDto
            {
                Numero = numeroDuplicata,
                Cliente = cliente
            });
        }
        #endregion Clientes

        #region Generic

        public UnidadeQueryResult SelectCodUnidades()
        {
            return _genericRepositorio.SelectCodUnidades();
        }

        public UnidadeQueryResult SelectUnidades(IEnumerable<long> codUnidades)
        {
            // Passes the session's AdminConversor flag along with the unit codes, so the rows
            // returned can depend on the logged-in user; SessaoUsuario.Instancia has to be set
            // before this runs.
            return _genericRepositorio.SelectUnidades(codUnidades, Sessao.AdminConversor);
        }
        /// <summary>
        /// Valida se o banco de dados selecionado é um banco do tipo Service.
        /// </summary>
        public bool ValidaBaseService()
        {
            // True only when the repository returns exactly the text "Aries_Data"; any other value
            // counts as not a Service base.
            return _genericRepositorio.ValidaBaseService().Equals("Aries_Data");
        }

        public void UpdateEstruturas(string nomeTabela, string nomeColuna, string tipoDado, bool alteraTipoDado = false)
        {
            // alteraTipoDado picks between the column-type change and the plain structure update;
            // both receive the same three values.
            if (alteraTipoDado)
                _genericRepositorio.UpdateEstruturasTipoDado(nomeTabela, nomeColuna, tipoDado);
            else
                _genericRepositorio.UpdateEstruturas(nomeTabela, nomeColuna, tipoDado);
        }

        /// <summary>
        /// Atualiza o código da entidade.
        /// </summary>
        /// <param name="codEntidade">Código da entidade.</param>
        /// <param name="codigo">Código da entidade.</param>
        public void UpdateCodEntidade(int codEntidade, string codigo)
        {
            // Stores codigo as the entity's current value; SelectDadoEntidadeIncrement uses the
            // same repository call to record the code it hands out.
            _genericRepositorio.UpdateCodEntidade(codEntidade, codigo);
        }

        /// <summary>
        /// Executa a procedure Ajuste_Mask_Clientes que código esquerda dos clientes
        /// </summary>
        /// <param name="conversionUser">Usuário da conversão</param>
        public void AdjustMask(string conversionUser)
        {
            _genericRepositorio.AjustMaskClientes(conversionUser);
        }

        public int CountClientesGeneric(string where, object parametros)
        {
            // Counts clients under a caller-built condition, returning the repository's int
            // directly with no Quantidade to unwrap.
            return _genericRepositorio.CountClientesGeneric(where, parametros);
        }

        public EmpresaQueryResult SelectEmpresasList(long unidade = 0)
        {
            // unidade defaults to 0, and that value is passed to the repository unchanged.
            return _genericRepositorio.SelectEmpresasList(unidade);
        }

        /// <summary>
        /// Retorna a unidade de um determinado cliente.
        /// </summary>
        /// <param name="codCliente">Código do cliente.</param>
        /// <returns>Código da unidade.</returns>
        public long SelectClienteUnidade(string codCliente)
        {
            // Returns only the Unidade field; the client code arrives as a string here, unlike
            // most client lookups in this class, which take a long.
            return _genericRepositorio.SelectUnidadeCliente(codCliente).Unidade;
        }

        /// <summary>
        /// Retorna um código para cadastro dentro de uma entidade.
        /// </summary>
        /// <param name="entidade">Código da entidade a ser criado.</param>
        /// <param name="updateEntidade">Se seta para atualiza a tabela DadosEntidades.</param>
        public DadoEntidadeQueryResult SelectDadoEntidadeIncrement(int entidade, bool updateEntidade = true)
        {
            // Reads the last stored code for the entity, converts it with DefaultLong(0) and adds
            // one. Example: a stored "41" gives 42, and a value DefaultLong cannot convert gives
            // 1.
            var dadoEntidade = (_genericRepositorio.SelectDadosEntidades(entidade).DadoEntidade.DefaultLong(0) + 1);

            // For CliQuamevik the next code also has to exceed the highest client code returned by
            // the clients repository. Example: 42 from the entity table and a last client code of
            // 50 give 51; with a last code of 30, 42 stands.
            if (entidade == (int)UnidadeEnum.CliQuamevik)
            {
                var ultimoCodigo = _clientesRepositorio.SelectUltimoCodCliente().Cod;

                if (ultimoCodigo > dadoEntidade)
                    dadoEntidade = ultimoCodigo + 1;
            }

            // With updateEntidade false the code is computed but not stored, so two such calls in
            // a row return the same value; only a stored code moves the sequence forward.
            if (updateEntidade)
            {
                try
                {
                    _genericRepositorio.UpdateCodEntidade(entidade, dadoEntidade.DefaultString());
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // The wrapped message embeds the entity number and the full SqlException text,
                    // not just its message.
                    throw new Exception(string.Format("Erro ao atualizar a entidade {0} !\r\n {1}", entidade, ex));
                }
            }
            // Returns the number as text in DadoEntidade, the same string that was written back
            // for the entity.
            return new DadoEntidadeQueryResult { DadoEntidade = dadoEntidade.DefaultString() };
        }

        /// <summary>
        /// Retorna os códigos da entidades
        /// </summary>
        /// <param name="entidade">Código da entidade a ser criado.</param>
        public DadoEntidadeQueryResult SelectDadoEntidade(int entidade)
        {
            // Returns the stored value as is, without adding one or writing anything, unlike
            // SelectDadoEntidadeIncrement.
            return _genericRepositorio.SelectDadosEntidades(entidade);
        }

        /// <summary>
        /// Localiza a empresas cadastrada no banco de dados utilizando o token da empresa na nuvom
        /// </summary>
        /// <param name="token">Token da empresa na nuvom</param>
        public EmpresaQueryResult SelectEmpresaRemoty(string token, long Unidade)
        {
            return _genericRepositorio.SelectEmpresaRemoty(token, Unidade);
        }

        /// <summary>
        /// Insere e retorna o código de um determinado registro caso exista descrição.
        /// </summary>
        /// <param name="descreve">Valor da propriedade descreve.</param>
        /// <param name="codEntidade">Código da entidade.</param>
        /// <param name="codPadrao">Código caso não exista descrição.</param>
        /// <returns>Código.</returns>
        public long InsertDadosEntidades(string descreve, int codEntidade, int codPadrao)
        {
            // An empty description short-circuits to codPadrao without touching the database.
            if (descreve.Equals(""))
                return codPadrao;

            try
            {
                #region Inserir
                // Count-then-insert keeps one row per entity and description: a second call with
                // the same pair finds a count above zero and skips the insert.
                if (_genericRepositorio.CountDadosEntidades(codEntidade, descreve).Quantidade == 0)
                    _genericRepositorio.InsertDadosEntidades(codEntidade, descreve);
                #endregion Inserir

                // The stored Descreve is trimmed with RTrim(LTrim()) before comparing. A result
                // that DefaultLong cannot convert, or a Cod of 0, both end at codPadrao. Example:
                // "Azul" in entity 5 with codPadrao 1 inserts once and afterwards returns that
                // row's code on every call.
                var codInterno = _genericRepositorio.SelectCodInternoEntidade("CodEntidade = @CodEntidade AND RTrim(LTrim(Descreve)) = @Descreve", new
                {
                    CodEntidade = codEntidade,
                    Descreve = descreve
                }).Cod.DefaultLong(codPadrao);

                return codInterno == 0 ? codPadrao : codInterno;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only SqlException is wrapped; the message carries the description, the entity
                // code and the full exception text.
                throw new Exception(string.Format("Erro ao inserir o DadoEntidade {0} CodEntidade = {1} \r\n {2}", descreve, codEntidade, ex));
            }
        }

        /// <summary>
        /// Insere e retorna o código de um determinado registro caso exista descrição.
        /// </summary>
        public string InsertDadosEntidades(string codigo, string descreve, int codEntidade, string codPadrao)
        {
            // Same empty-description shortcut as the other overload, returning codPadrao as text.
            if (descreve.Equals(""))
                return codPadrao;

            try
            {
                #region Inserir
                // Existence is still checked by description, while the insert also stores codigo;
                // if the description already exists under another code, nothing is inserted and
                // the lookup by codigo below decides the result.
                if (_genericRepositorio.CountDadosEntidades(codEntidade, descreve).Quantidade == 0)
                    _genericRepositorio.InsertDadosEntidadesCodigo(codEntidade, codigo, descreve);
                #endregion Inserir

                // The lookup compares the trimmed Codigo with LIKE, so a codigo containing % or _
                // acts as a pattern; the Cod found is returned as text, with codPadrao as
                // DefaultString's fallback.
                return (_genericRepositorio.SelectCodInternoEntidade("CodEntidade = @CodEntidade AND RTrim(LTrim(Codigo)) Like @Codigo", new
                {
                    CodEntidade = codEntidade,
                    Codigo = codigo
                }).Cod).DefaultString(codPadrao);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new Exception(string.Format("Erro ao inserir o DadoEntidade {0} CodEntidade = {1} \r\n {2}", descreve, codEntidade, ex));
            }
        }

        /// <summary>
        /// Cria uma determinada coluna na tabela.
        /// </summary>
        /// <param name="tableName">Nome da tabela.</param>
        /// <param name="columnName">Nome da coluna.</param>
        /// <param name="dataType">Tipo da coluna.</param>
        /// <param name="alterDataType">Garante a alteração do tipo da coluna</param>
        public void AlterTableAddColumn(string tableName, string columnName, string dataType, bool alterDataType = false)
        {
            try
            {
                // alterDataType chooses between changing the column's type and the plain column
                // change; a SqlException from either is rethrown naming the table and the column.
                if (alterDataType)
                    _genericRepositorio.AlteraTipoDadoColuna(tableName, columnName, dataType);
                else
                    _genericRepositorio.AlteraColuna(tableName, columnName, dataType);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new Exception("Erro a criar coluna " + columnName + " na tabela " + tableName + "!\r\n " + ex.Message);
            }
        }

        /// <summary>
        /// Insere informações no banco 
        /// </summary>
        /// <param name="tabela">Tabela que a informação será criada</param>
        /// <param name="classObj">Classe na qual se encontra as propriedades que correspendem as da tabela do banco. Formatos permitidos (ClientesService)</param>
        /// <param name="operacao">Tipo execução Insert/Update</param>
        public void PersistService(TabelasServiceEnum tabela, object classObj, OperacaoDbEnum operacao = OperacaoDbEnum.Insert, string where = "", object param = null)
        {
            // All arguments are forwarded. The defaults give an Insert with an empty where and no
            // parameters; for an update the caller supplies the condition and the values its
            // placeholders need.
            _genericRepositorio.PersistService(tabela, classObj, operacao, where, param);
        }

        public bool ValidaColunaExistente(string tabela, string coluna)
        {
            // Any positive count means the column exists in the table; zero gives false.
            if (_genericRepositorio.ValidaColunaExistente(tabela, coluna).Quantidade > 0)
                return true;

            return false;
        }

        public int CountUnidade(string where, object param)
        {
            return _genericRepositorio.CountUnidade(where, param).Quantidade;
        }

        public int CountConexaoSigma(string where, object param)
        {
            return _genericRepositorio.CountConexaoSigma(where, param).Quantidade;
        }

        public int CountEmpresa(string where, object param)
        {
            return _genericRepositorio.CountEmpresa(where, param).Quantidade;
        }

        public ValidacaoCamposQueryResult ValidaCampos(string tabela, string coluna)
        {
            return _genericRepositorio.ValidacaoCampos(tabela, coluna);
        }

        public void CriaLogsConversor()
        {
            _genericRepositorio.CriaLogsConversao();
        }

        public void CriaIdConversao()
        {
            _genericRepositorio.CriaIdConversao();
        }

        public List<MigracoesQueryResult> SelectMigracoes()
        {
            return _genericRepositorio.SelectMigracoes();
        }

        public void InsertMigracao(string idMigracao)
        {
            // Stores the local date with the time cut to midnight, so migrations inserted on the
            // same day carry equal dates.
            var dataAtual = DateTime.Now.Date;

            _genericRepositorio.InsertMigracao(idMigracao, dataAtual);
        }

        public void InsertLogMigracao(string idMigracao, string logs, bool sobreposicao, string usuario)
        {
            // The migration's internal code is resolved from its id string first, and DefaultInt
            // turns the result into the int the log insert takes, so the log row is written even
            // when the id matches nothing.
            var codigoMigracao = _genericRepositorio.SelectCodInternoMigracao(idMigracao);

            _genericRepositorio.InsertLogMigracao(idMigracao, codigoMigracao.Cod.DefaultInt(), logs, sobreposicao, usuario);
        }

        public void AjustaSistemaLegado()
        {
            string colunaAtualizar = "";
            // When the Clientes table has a SistemaLegado column, that column is the one adjusted;
            // otherwise CodMigracao is used. The chosen column name is then passed to the
            // repository.
            var countColunaSisLegadoClientes = _genericRepositorio.ValidaColunaExistente("Clientes", "SistemaLegado");

            if (countColunaSisLegadoClientes.Quantidade > 0)
                colunaAtualizar = "SistemaLegado";
            else
                colunaAtualizar = "CodMigracao";


            _genericRepositorio.AjusteSistemaLegado(colunaAtualizar);
        }
        public List<UFQueryResult> SelectUFCadastrados()
        {
            return _genericRepositorio.SelectUFCadastradas();
        }

        public List<IntegracaoQueryResult> SelectIntegracoes()
        {
            return _genericRepositorio.SelectIntegracoes();
        }

        public List<LogConversaoDto> ObterLogsConversao()
        {
            return _genericRepositorio.ObterLogConversao();
        }

        /// <summary>
        /// Retorna todos os parâmetros para a realização da liberação.
        /// </summary>
        /// <param name="codLiberacao">Código da liberação</param>
        public DadosLiberacaoQueryResult SelectDadosLiberacao(long codLiberacao)
        {
            return _liberacoesRepositorio.SelectDadosLiberacao(codLiberacao);
        }

        /// <summary>
        /// Retorna o código da última liberação
        /// </summary>
        /// <param name="data">DataTime data do sistema</param>
        /// <returns>Código da liberação</returns>
        public long SelectUltimaLiberacao(DateTime data)
        {
            // Returns just the Cod of the last release found for the given date.
            return _liberacoesRepositorio.SelectCodUltimaLiberacao(data).Cod;
        }

        /// <summary>
        /// Verifica se existe o usuáiro cadastrado
        /// </summary>
        /// <param name="user">Usuário utilizado para liberação</param>
        public bool UserExistsValidate(string user)
        {
            // The stored password is looked up by the upper-cased user name, and a non-empty
            // result is taken as proof that the user exists. Example: "user1" and "USER1" are the
            // same user here.
            if (_liberacoesRepositorio.SelectPassword(user.ToUpper()).Length > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Verifica se o usuário está ativo, caso esteja inativo, retorna false
        /// </summary>
        /// <param name="user">Usuário utilizado para liberação</param>
        public bool UserActiveValidate(string user)
        {
            // The inactivation data is fetched with user exactly as given, while the ADMIN test
            // below compares the upper-cased name.
            var usuarioInativo = _liberacoesRepositorio.SelectUsuarioInativo(user);

            // Any one condition makes the user inactive: an inactivation date of today or earlier,
            // the Inativo flag, or the name ADMIN in any letter case. Example: a regular user with
            // an inactivation date tomorrow and Inativo false gets true.
            if (usuarioInativo.DataInativacao <= DateTime.Now.Date
                || usuarioInativo.Inativo
                || user.ToUpper() == "ADMIN")
                return false;

            return true;
        }

        public bool UserPasswordValidate(string user, string password)
        {
            // Looked up by the upper-cased name, as in UserExistsValidate, and compared with the
            // form of the typed password produced by CriptografiaSenha.Criptografar.
            var passwordCriptografada = _liberacoesRepositorio.SelectPassword(user.ToUpper());

            // Every user, ADMIN too, is checked against the password stored for it; without one
            // there is nothing to match.
            if (passwordCriptografada.Length > 0 && passwordCriptografada == CriptografiaSenha.Criptografar(password))
                return true;

            return false;
        }

        /// <summary>
        /// Retorna o código da validade do usuário
        /// </summary>
        /// <param name="user">Usuário utilizado para a liberação</param>
        /// <returns>Código da validade</returns>
        public long UserNivelLiberacaoValidade(string user)
        {
            // A level of 0 from the repository is replaced by 99; any other level is returned
            // unchanged.
            var codNivel = _liberacoesRepositorio.SelectNivelLiberacao(user);

            return codNivel == 0 ? 99 : codNivel;
        }

        /// <summary>
        /// Atualiza uma determinada liberação
        /// </summary>
        /// <param name="liberacao">Objeto do tipo Liberacao</param>
        public bool UpdateLiberacao(Liberacoes liberacao)
        {
            try
            {
                // Copies the Liberacoes fields into the repository input, renaming BloqueadoPor,
                // LiberadoPor and MensagemL, and turns the Ok flag into the text "1" or "0".
                _liberacoesRepositorio.UpdateLiberacao(new DadosLiberacaoInput
                {
                    CodInterno = liberacao.CodInterno,
                    Bloqueado = liberacao.BloqueadoPor,
                    DataLiberacao = liberacao.DataLiberacao,
                    Liberado = liberacao.LiberadoPor,
                    MensagemLiberacao = liberacao.MensagemL,
                    LiberacaoOk = liberacao.Ok ? "1" : "0"
                });

                return true;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                // A SqlException is reported as false instead of being thrown; any other exception
                // still propagates.
                return false;
            }
        }

        /// <summary>
        /// Remove uma liberação
        /// </summary>
        /// <param name="liberacao">Objeto do tipo Liberacao</param>
        public bool EliminaLiberacao(Liberacoes liberacao)
        {
            try
            {
                // Deletes by CodInterno only; no other field of the passed object is read, and a
                // SqlException again becomes false.
                _liberacoesRepositorio.DeleteLiberacao(liberacao.CodInterno);

                return true;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return false;
            }
        }

        public int GetIntByNivelLiberacao(NivelLiberacao nivelLiberacao)
        {
            // Maps each level to a fixed number, from Administrativo as 1 to Vendas as 4; any
            // other value yields 0.
            switch (nivelLiberacao)
            {
                case NivelLiberacao.Administrativo:
                    return 1;
                case NivelLiberacao.Financeiro:
                    return 2;
                case NivelLiberacao.Operacional:
                    return 3;
                case NivelLiberacao.Vendas:
                    return 4;
                default:
                    return 0;
            }
        }
        #endregion Generic

        #region Perguntas SAC

        public CodInternoQueryResult ValidaExistenciaPerguntaSac(string where, SelectValidaExistencia parametros)
        {
            return _perguntasSacRepositorio.SelectValidaExistencia(where, parametros);
        }

        /// <summary>
        /// Deleta uma determinada pergunta usando o código da mesma.
        /// </summary>
        /// <param name="codPergunta">Código da pergunta.</param>
        public void DeletaPerguntaSac(int codPergunta)
        {
            _perguntasSacRepositorio.DeletePerguntasSac(codPergunta);
        }
        #endregion Perguntas SAC

        #region Produtos
        public QuantidadeQueryResult CountProdutosTotal()
        {
            return _produtosRepositorio.CountProdutosTotal();
        }

        /// <summary>
        /// Retorna o código do produto na tabela produtos.
        /// </summary>
        /// <param name="codProduto">Código do produto na tabela Produtos.</param>
        public CodProdutoQueryResult GetCodProduto(long codProduto)
        {
            return _produtosRepositorio.GetCodigoProduto(codProduto);
        }

        public CodProdutoQueryResult GetCodProdutoLegado(long codProdutoLegado, long codMigracao)
        {
            // Looks the product up by its legacy code within a migration code, unlike
            // GetCodProduto, which uses the product's own code.
            return _produtosRepositorio.GetCodigoProdutoLegado(codProdutoLegado, codMigracao);
        }

        public void UpdateUnidadeProduto(long codProduto, long unidade)
        {
            _produtosRepositorio.UpdateProdutoUnidade(codProduto, unidade);
        }

        public ProdutoCustosPrecoQueryResult SelectCustosProduto(long codProduto)
        {
            return _produtosRepositorio.SelectCustosPreco(codProduto);
        }

        /// <summary>
        /// Retorna os códigos dos tipos de estoques
        /// </summary>
        /// <returns>Códigos dos estoques</returns>
        public ProdutoEstoqueQueryResult SelectEstoques()
        {
            return _produtosRepositorio.SelectEstoques();
        }

        public QuantidadeQueryResult QuantidadeProdutoEstoque(long codProduto)
        {
            return _produtosRepositorio.SelectQuantidadeProdutoEstoque(codProduto);
        }

        public QuantidadeQueryResult CountProdutosInstalados(long codProduto, long codCliente)
        {
            return _produtosRepositorio.CountProdutosInstalados(codProduto, codCliente);
        }

        public void GravaLogProdutos(long codProduto, string usuarioConversao)
        {
            _produtosRepositorio.GravaLogProdutos(codProduto, usuarioConversao);
        }

        public long SelectProdutoUnidade(string where, object param)
        {
            return _produtosRepositorio.SelectProdutoUnidade(where, param).Unidade;
        }

        public int CountProdutos(string where, object param)
        {
            return _produtosRepositorio.CountProduto(where, param).Quantidade;
        }

        /// <summary>
        /// Retorna o código interno dos produtos que exitem na tabela Localiza Produtos
        /// </summary>
        /// <param name="codProduto">Código do Produto</param>
        public List<string> SelectCodInternoLocalizaProdutos(int codProduto)
        {
            // Returns only the Codigos list from the repository result.
            return _produtosRepositorio.SelectCodInternoLocalizaProdutos(codProduto).Codigos;
        }

        /// <summary>
        /// Atualiza o código da empresa do produto na Tabela LocalizaProdutos
        /// </summary>
        /// <param name="Empresa">Código da emrpresa padrão</param>
        /// <param name="CodInterno">Código Interno para alteração</param>
        /// <param name="CodProduto">Código Produto para alteração</param>
        public void UpdateEmpresaLocalizaProdutos(long Empresa, string CodInterno, long CodProduto)
        {
            _produtosRepositorio.UpdateEmpresaLocalizaProdutos(Empresa, CodInterno, CodProduto);
        }

        /// <summary>
        /// Resolves a legacy product code to the internal one, with the same three-way choice as
        /// SelectCodCliente but with the unit held in CodUnidade.
        /// </summary>
        public long SelectCodProduto(string codProdutoLegado, long unidade, bool sobreposicaoDados, bool permiteNull = true)
        {
            var retornoCodigoProduto = new CodInternoQueryResult();

            if (!string.IsNullOrEmpty(codProdutoLegado))
            {
                // Manual migrations still match on CodProdutoLegado, together with the unit. The
                // other branches add the current migration id, and they add the unit only when
                // sobreposicaoDados is false.
                if (IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                    retornoCodigoProduto = _produtosRepositorio.SelectCodProduto("CodProdutoLegado = @CodProdutoLegado AND CodUnidade = @Unidade", new
                    {
                        CodProdutoLegado = codProdutoLegado,
                        Unidade = unidade
                    });
                else if (!sobreposicaoDados)
                    retornoCodigoProduto = _produtosRepositorio.SelectCodProduto("CodProdutoLegado = @CodProdutoLegado AND CodMigracao = @CodMigracao AND CodUnidade = @Unidade", new
                    {
                        CodProdutoLegado = codProdutoLegado,
                        CodMigracao = IdMigracao.Item1,
                        Unidade = unidade
                    });
                else
                {
                    retornoCodigoProduto = _produtosRepositorio.SelectCodProduto("CodProdutoLegado = @CodProdutoLegado AND CodMigracao = @CodMigracao", new
                    {
                        CodProdutoLegado = codProdutoLegado,
                        CodMigracao = IdMigracao.Item1
                    });
                }
            }

            // On a miss the legacy code itself, converted with DefaultLong, becomes the result, so
            // the returned value alone does not show whether a match was found. Example: legacy
            // "305" with no match returns 305.
            if (retornoCodigoProduto.Cod == 0)
                retornoCodigoProduto.Cod = codProdutoLegado.DefaultLong(null);

            return retornoCodigoProduto.Cod;
        }

        /// <summary>
        /// Variant for overlay runs: a manual migration matches the input against CodProduto within
        /// the unit, and any other migration matches CodProdutoLegado in the current migration
        /// without a unit filter.
        /// </summary>
        public long SelectCodProdutoSobreposicao(string codProdutoLegado, long unidade)
        {
            var retornoCodigoProduto = new CodInternoQueryResult();

            if (!string.IsNullOrEmpty(codProdutoLegado))
            {
                if (IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                    retornoCodigoProduto = _produtosRepositorio.SelectCodProduto("CodProduto = @CodProdutoLegado AND CodUnidade = @Unidade", new
                    {
                        CodProdutoLegado = codProdutoLegado,
                        Unidade = unidade
                    });
                else
                {
                    retornoCodigoProduto = _produtosRepositorio.SelectCodProduto("CodProdutoLegado = @CodProdutoLegado AND CodMigracao = @CodMigracao", new
                    {
                        CodProdutoLegado = codProdutoLegado,
                        CodMigracao = IdMigracao.Item1
                    });
                }
            }

            // As in SelectCodProduto, a miss falls back to the legacy code, here converted with
            // DefaultLong(0).
            if (retornoCodigoProduto.Cod == 0)
                retornoCodigoProduto.Cod = codProdutoLegado.DefaultLong(0);

            return retornoCodigoProduto.Cod;
        }

        public IEnumerable<InformacoesDadosEntidadesQueryResult> GetDadosEntidadesQueryResults(long codEntidade)
        {
            return _produtosRepositorio.GetInformacoesDadosEntidades(codEntidade);
        }

        public bool ProdutoCadastradoLocalizaProdutos(long codProduto, long codEmpresa, long tipoEstoque)
        {
            // True when the repository counts at least one LocalizaProdutos row for this product,
            // company and stock type.
            return _produtosRepositorio.GetQuantidadeProdutoLocalizaProdutos(codProduto, codEmpresa, tipoEstoque) > 0;
        }
        #endregion Produtos

        #region Servicos Mensais

        /// <summary>
        /// Atualiza os valores mensais da tabela Clientes na tabela ValoresMensais.
        /// </summary>
        /// <param name="valorMe">Valor da monitoração.</param>
        /// <param name="valorComodato">Vlalor da conodato.</param>
        /// <param name="codCliente">Código do cliente.</param>
        public void UpdateValoresMensais(decimal valorMe, decimal valorComodato, long codCliente)
        {
            // Both the monitoring value and the comodato value for the client go to the repository
            // in a single call.
            _servicosMensaisRepositorio.UpdateValoresMensais(valorMe, valorComodato, codCliente);
        }

        public CodInternoQueryResult InsertDadosHistorico(ClienteHistorico historico)
        {
            return _servicosMensaisRepositorio.InsertClienteHistorico(historico);
        }

        /// <summary>
        /// Retorna os dados necessários para realizar a próxima fatura do cliente.
        /// </summary>
        /// <param name="codCliente">Código do cliente.</param>
        public ServicoMensalDadosQueryResult SelectDadosFaturamento(long codCliente)
        {
            return _servicosMensaisRepositorio.SelectServicosDados(codCliente);
        }

        /// <summary>
        /// Atualiza o cliente para faturar/não faturar.
        /// </summary>
        /// <param name="ativo">Status que será setado para faturar o cliente.</param>
        /// <param name="codCliente">Código do cliente.</param>
        public void UpdateStatusFaturamentoLote(int ativo, long codCliente)
        {
            _servicosMensaisRepositorio.UpdateStatusFaturamentoLote(ativo, codCliente);
        }

        /// <summary>
        /// Retorna a quantidade de cadastros na tabela ClientesServicosAdicionais onde o cliente e servico correspondem ao paramêtro.
        /// </summary>
        /// <param name="codCliente">Código do cliente.</param>
        /// <param name="codServico">Código do servico.</param>
        public QuantidadeQueryResult CountServicosAdicionaisCliente(long codCliente, long codServico)
        {
            // The repository receives codServico first and codCliente second, the reverse of this
            // method's parameter order.
            return _servicosMensaisRepositorio.CountServicosAdicionaisCliente(codServico, codCliente);
        }

        /// <summary>
        /// Retorna a data de cadastro do cliente
        /// </summary>
        /// <param name="codCliente">Código do cliente</param>
        /// <returns>Data do Cadastro</returns>
        public DateTime ObterDataCadastroCliente(long codCliente)
        {
            return _servicosMensaisRepositorio.ObterDataCadastroCliente(codCliente);
        }

        /// <summary>
        /// Retorna as informações para cobrança do serviço mensal do cliente.
        /// </summary>
        /// <param name="codCliente">Código do cliente.</param>
        /// <param name="codServico">Código do serviço.</param>
        /// <returns>Retorna do tipo CobrancaServicoMensalQueryResult</returns>
        public CobrancaServicoMensalQueryResult SelectCobrancaMensal(long codCliente, long codServico)
        {
            return _servicosMensaisRepositorio.SelectCobrancaMensal(codCliente, codServico);
        }

        public void UpdateServicoAdicionais(ServicoAdicionalCli data)
        {
            _servicosMensaisRepositorio.UpdateServicoAdicionais(data);
        }

        /// <summary>
        /// Insere as informações do histórico dos cliente que receberam os serviços adicionais.
        /// </summary>
        /// <param name="dados">Dados do cliente.</param>
        public void InsertDadosHistoricoServicosAdicionais(ClientesHistoricoServicosAdicionais dados)
        {
            _servicosMensaisRepositorio.InsertClientesServicoAdicionaisHistorico(dados);
        }

        /// <summary>
        /// Retorna o código do servico adicional na tabela ServicosAdicionais.
        /// </summary>
        /// <param name="descricao">Descrição do servicoAdicional.</param>
        /// <returns>Código da descrição</returns>
        public long SelectCodInternoServicoAdicional(string descricao)
        {
            // A missing code becomes 0 through DefaultLong(0), and that 0 is what tells the caller
            // that no service with this description was found.
            return _servicosMensaisRepositorio.SelectCodInternoServicoAdicional(descricao).Cod.DefaultLong(0);
        }
        /// <summary>
        /// Insere um registro na tabela ServicosAdicionais.
        /// </summary>
        /// <param name="descricao">Descrição do serviço adicional.</param>
        public void InsertServicoAdicional(string descricao)
        {
            _servicosMensaisRepositorio.InsertServicoAdicional(descricao);
        }

        /// <summary>
        /// Faz a criação do tipo de faturamento caso o código do tipo de faturamento seja igual a zero.
        /// </summary>
        /// <param name="descTipoFat">Valor da descrição do Tipo de faturamento que deseja localizar/criar.</param>
        /// <param name="unidade">Código da unidade</param>
        /// <returns>Código do tipo de faturamento.</returns>
        public long SelectTipoFaturamento(string descTipoFat, long unidade)
        {
            var retornoCodTipoFat = new CodInternoQueryResult();
            // This condition matches the type only while it is marked inactive, with a null
            // Inativo treated as 0.
            var whereValidaTipoFat = "Isnull(Inativo, 0) = 1 And CodTipoFaturamento = @CodTipoFaturamento";

            try
            {
                // The type is first looked up by its description within the unit.
                retornoCodTipoFat = _servicosMensaisRepositorio.SelectCodTipoFaturamento(descTipoFat, unidade);

                if (retornoCodTipoFat.Cod == 0)
                {
                    // When nothing is found, the new code is the highest existing code plus one.
                    // Example: a last code of 7 gives a new type 8, inserted with this description
                    // and unit.
                    retornoCodTipoFat = _servicosMensaisRepositorio.SelectUltimoCodTipoFaturamento();
                    retornoCodTipoFat.Cod++;

                    _servicosMensaisRepositorio.InsertTipoFaturamento(descTipoFat, retornoCodTipoFat.Cod, unidade);
                }
                else
                {
                    // When the type is found and is currently inactive, its status is changed by
                    // passing the text "Null", so the existing type is reused rather than inserted
                    // again.
                    if (_servicosMensaisRepositorio.CountTipoFaturamento(whereValidaTipoFat, new
                    {
                        CodTipoFaturamento = retornoCodTipoFat.Cod
                    }).Quantidade > 0)
                    {
                        _servicosMensaisRepositorio.AlteraStatusTipoFaturamento(retornoCodTipoFat.Cod, "Null");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, not only SqlException, is wrapped here, keeping the description
                // and the original message.
                throw new Exception("Erro ao cadastrar o Tipo de Faturamento: " + descTipoFat + "!\r\n" + ex.Message);
            }

            return retornoCodTipoFat.Cod;
        }

        /// <summary>
        /// Overload by client and service codes; it reads the client's monthly service record
        /// through ObterServicosMensaisCliente rather than the ServicosAdicionais lookup used by
        /// the string overload.
        /// </summary>
        public Quamevik.ConversorPadrao.Domain.Dtos.ServicosMenaisDtos.CodInternoServicoMensalQueryResult SelectCodInternoServicoAdicional(long codCliente, long codServico)
        {
            return _servicosMensaisRepositorio.ObterServicosMensaisCliente(codCliente, codServico);
        }

        public bool ClienteUtilizaServicoDaPlanilha(long codCliente, long codServico)
        {
            return _servicosMensaisRepositorio.ClienteUtilizaServicoDaPlanilha(codCliente, codServico);
        }

        public Quamevik.ConversorPadrao.Domain.Dtos.ServicosMenaisDtos.CodInternoServicoMensalQueryResult ObterServicoCadastroCliente(long codCliente)
        {
            return _servicosMensaisRepositorio.ObterServicoCadastroCliente(codCliente);
        }
        #endregion Servicos Mensais

        #region Veiculos
        public long SelectCodInternoVeiculos(string where, object param)
        {
            return _veiculosRepositorio.SelectCodInternoVeiculo(where, param).Cod;
        }

        public int CountVeiculos(string where, object param)
        {
            return _veiculosRepositorio.CountVeiculos(where, param).Quantidade;
        }

        /// <summary>
        /// Insere um determinado registro na tabela ClientesGr.
        /// </summary>
        /// <param name="codCliente">Código do cliente.</param>
        public void InsertClienteGr(long codCliente)
        {
            _veiculosRepositorio.InsertClientesGR(codCliente);
        }

        public void UpdateClienteGr(int ativo, long codCliente)
        {
            _veiculosRepositorio.UpdateClientesGR(ativo, codCliente);
        }

        public ValoresVeiculoQueryResult SelectValorVeiculo(string placa)
        {
            // Looks the vehicle values up by plate rather than by code.
            return _veiculosRepositorio.SelectValor(placa);
        }
        #endregion

        #region Rastreadores
        public int CountRastreadores(string where, object param)
        {
            return _rastreadoresRepositorio.CountRastreadores(where, param).Quantidade;
        }

        public long SelectCodInternoRastreador(string where, object param)
        {
            return _rastreadoresRepositorio.SelectCodInternoRastreador(where, param).Cod;
        }
        #endregion Rastreadores

        #region Login
        public bool LoginUsuario(string usuario, string senha)
        {
            // Returns the repository's answer directly; recording the session is a separate step
            // done by RegistrarLogin.
            return _loginRepositorio.Login(usuario, senha);
        }

        public void RegistrarLogin(SessaoUsuario sessao)
        {
            // A session without a unit, with CodUnidade 0, is not recorded; RegistrarLogoff below
            // has no such check and always forwards the session.
            if (sessao.CodUnidade == 0) return;

            _loginRepositorio.RegistrarLogin(sessao);
        }

        public void RegistrarLogoff(SessaoUsuario sessao)
        {
            _loginRepositorio.RegistrarLogoff(sessao);
        }
        #endregion Login
    }
}
