/*
 * Reads and updates product data for the conversion in Produtos, Produtos_Log, LocalizaProdutos,
 * ClientesProdutos, TiposEstoque and DadosEntidades through the injected ServiceContext. Each
 * public method takes its SQL from the Scripts region and runs it with Query, ExecuteScalar or
 * Execute. It then maps values through the AppExtension Default helpers; an unmatched read gives a
 * freshly constructed result object or a default of 0. GravaLogProdutos snapshots a product into
 * Produtos_Log and then stamps the newest log row, so those two statements must run in that order.
 * UpdateEmpresaLocalizaProdutos wraps its update in a transaction, while UpdateProdutoUnidade runs
 * directly. Methods taking a where string splice it into their SQL.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using System;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Application.Shared;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;
using System.Collections.Generic;
using System.Data;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Produtos
{
    public class ProdutosRepositorio : IProdutosRepositorio
    {
        private readonly ServiceContext serviceContext;

        public ProdutosRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        /// <summary>
        /// The where condition is spliced into a COUNT(1) query and param supplies its @ values, so
        /// the scalar is a row count even when nothing matches, e.g. 0.
        /// </summary>
        public QuantidadeQueryResult CountProduto(string where, object param)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = AppExtension.DefaultInt(serviceContext.ExecuteScalar(ScriptCountProdutos(where), param, null), 0)
            };
        }

        /// <summary>
        /// COUNT(1) without GROUP BY returns one row even when the client has no such product, so
        /// the first branch runs and Quantidade is read from the Count alias, 0 in that case.
        /// </summary>
        public QuantidadeQueryResult CountProdutosInstalados(long codProduto, long codCliente)
        {
            DataTable dataTable = serviceContext.Query(ScriptCountProdutosInstalados(), new { CodProduto = codProduto, CodCliente = codCliente }, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new QuantidadeQueryResult
                {
                    Quantidade = AppExtension.DefaultInt(dr["Count"], 0)
                };
            }
            return new QuantidadeQueryResult();
        }

        /// <summary>
        /// Reads MAX(CodProduto) under the alias Count, so the value is the highest product code,
        /// e.g. codes 3, 7 and 12 give 12; on an empty Produtos the single row holds NULL, which
        /// reaches DefaultInt with 0 as default.
        /// </summary>
        public QuantidadeQueryResult CountProdutosTotal()
        {
            DataTable dataTable = serviceContext.Query(ScriptCountProdutosTotal(), null, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new QuantidadeQueryResult
                {
                    Quantidade = AppExtension.DefaultInt(dr["Count"], 0)
                };
            }
            return new QuantidadeQueryResult();  // Caso não encontre resultado sobre a quantidade de produtos o valor será 0.
        }

        //Método responsável por consultar o código do produto no Produtos de acordo com o código recebido no CodProduto.
        public CodProdutoQueryResult GetCodigoProduto(long codProduto)
        {
            // Echoes codProduto back when that product exists, so a non-zero CodProduto means the
            // product was found; otherwise the fresh result object is returned.
            DataTable dataTable = serviceContext.Query(ScriptGetCodProduto(), new { codProduto }, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new CodProdutoQueryResult
                {
                    CodProduto = AppExtension.DefaultLong(dr["CodProduto"], 0)
                };
            }
            return new CodProdutoQueryResult();
        }

        // Método responsável por consultar o código do produto no Produtos pelo Código do Legado.
        public CodProdutoQueryResult GetCodigoProdutoLegado(long codProdutoLegado, long codMigracao)
        {
            // The value returned is the matched CodProdutoLegado column, so when found it equals
            // codProdutoLegado rather than the product's own CodProduto.
            DataTable dataTable = serviceContext.Query(ScriptGetCodProdutoLegado(), new { codProdutoLegado, codMigracao }, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new CodProdutoQueryResult
                {
                    CodProduto = AppExtension.DefaultLong(dr["CodProdutoLegado"], 0)
                };
            }
            return new CodProdutoQueryResult();
        }

        /* Método responsável por executar o log de inclusão ou alterações de um produto.
           Primeiro executa uma rotina SQL para efetuar o log do produto.
           Em seguida executa um update que busca o último codInterno da tabela Produtos_Log e assim
           atualiza a linha de LOG recém criada com o usuário de gravação e a data/hora da gravação do LOG. */
        public void GravaLogProdutos(long codProduto, string usuarioConversao)
        {
            // Copies the current Produtos row into Produtos_Log as a snapshot. If codProduto
            // matches no product, no row is inserted and no log row is stamped.
            if (serviceContext.Execute(ScriptGravaLogProdutos(), new { codProduto }) == 0)
                return;
            // Stamps whichever Produtos_Log row has the highest CodInterno, relying on the insert
            // above having just created it; run before the insert, it would stamp an older log
            // row.
            serviceContext.Execute(ScriptSetUsuarioDataLogProdutos(), new { usuario = usuarioConversao });
        }

        public CodInternoQueryResult SelectCodInternoLocalizaProdutos(long codProduto)
        {
            // Collects every CodInterno of the product as a string into Codigos; both return paths
            // hand back the same instance, which gets no codes when no row matches.
            DataTable dataTable = serviceContext.Query(ScriptSelectCodInternoLocalizaProdutos(), new { codProduto }, null);
            CodInternoQueryResult returninternoLocaliza= new CodInternoQueryResult();
            if (dataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    returninternoLocaliza.Codigos.Add(AppExtension.DefaultString(dr["CodInterno"], ""));
                }
                return returninternoLocaliza;
            }
            return returninternoLocaliza;
        }

        public CodInternoQueryResult SelectCodProduto(string where, object param)
        {
            // Same where and param splicing as CountProduto; only the first row's CodProduto is
            // used, read as long with 0 as default.
            DataTable dataTable = serviceContext.Query(ScriptSelectCodProduto(where), param, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new CodInternoQueryResult
                {
                    Cod = AppExtension.DefaultLong(dr["CodProduto"], 0)
                };
            }
            return new CodInternoQueryResult();
        }

        public IEnumerable<InformacoesDadosEntidadesQueryResult> GetInformacoesDadosEntidades(long codEntidade)
        {
            // The list is returned even when the entity has no rows, so callers get an empty list
            // rather than null.
            var listaDadosEntidades = new List<InformacoesDadosEntidadesQueryResult>();

            DataTable dataTable = this.serviceContext.Query(ScriptSelectInformacoesDadosEntidades, new { CodEntidade = codEntidade }, null);

            if (dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow dataRow = dataTable.Rows[i];

                    // Codigo is trimmed while Descreve and Detalhes keep their text as stored; a
                    // DBNull in any of these three becomes an empty string through ToString.
                    listaDadosEntidades.Add(new InformacoesDadosEntidadesQueryResult
                    {
                        CodEntidade = AppExtension.DefaultLong(dataRow["CodEntidade"], 0),
                        Codigo = dataRow["Codigo"].ToString().Trim(),
                        Descreve = dataRow["Descreve"].ToString(),
                        CodInterno =AppExtension.DefaultLong(dataRow["CodInterno"], 0),
                        Unidade = AppExtension.DefaultLong(dataRow["Unidade"], 0),
                        Empresa = AppExtension.DefaultLong(dataRow["Empresa"], 0),
                        Detalhes = dataRow["Detalhes"].ToString(),
                        Inativa = AppExtension.DefaultBoolean(dataRow["Inativa"], false)
                    });
                }
            }

            return listaDadosEntidades;

        }

        public long GetQuantidadeProdutoLocalizaProdutos(long codProduto, long codEmpresa, long tipoEstoque)
        {
            // A COUNT without GROUP BY always returns one row, so Convert.ToInt64 reads the count
            // directly, e.g. four matching LocalizaProdutos rows give 4, and no matches give 0.
            DataTable dtQuantidadeProdutoLocaliza = this.serviceContext.Query(ScriptCountQuantidadeProdutosLocalizaProdutos, new { CodProduto = codProduto, CodEmpresa = codEmpresa, TipoEstoque = tipoEstoque }, null);
            if (dtQuantidadeProdutoLocaliza.Rows.Count == 0)
            {
                return 0;
            }

            return Convert.ToInt64(dtQuantidadeProdutoLocaliza.Rows[0]["QuantidadeProduto"]);
        }

        public ProdutoCustosPrecoQueryResult SelectCustosPreco(long codProduto)
        {
            // Maps the five cost and price columns of the first matching row, each with 0 as
            // default; an unknown product yields a fresh result object.
            DataTable dataTable = serviceContext.Query(ScriptSelectCustosPreco(), new { codProduto }, null);
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                return new ProdutoCustosPrecoQueryResult
                {
                    Custo = AppExtension.DefaultDecimal(dr["Custo"], 0),
                    CustoReposicao = AppExtension.DefaultDecimal(dr["CustoReposição"], 0),
                    CustoMedio = AppExtension.DefaultDecimal(dr["CustoMédio"], 0),
                    CustoGerencial = AppExtension.DefaultDecimal(dr["CustoGerencial"], 0),
                    Preco = AppExtension.DefaultDecimal(dr["Preço"], 0)
                };
            }
            return new ProdutoCustosPrecoQueryResult();
        }

        public ProdutoEstoqueQueryResult SelectEstoques()
        {
            // Lists every CodEstoque in TiposEstoque, with no product filter, in the order the
            // database returns them.
            DataTable dataTable = serviceContext.Query(ScriptSelectEstoques(), null, null);
            ProdutoEstoqueQueryResult produtoEstoqueQueryResult = new ProdutoEstoqueQueryResult();
            foreach (DataRow dr in dataTable.Rows)
            {
                produtoEstoqueQueryResult.Estoques.Add(AppExtension.DefaultLong(dr["CodEstoque"], 0));
            }
            return produtoEstoqueQueryResult;
        }

        public ProdutoEstoqueQueryResult SelectProdutoEstoque(long codProduto)
        {
            // Reads Produtos.Estoque as long; SelectQuantidadeProdutoEstoque reads the same column
            // through an identical query but as int.
            return new ProdutoEstoqueQueryResult
            {
                Estoque = AppExtension.DefaultLong(serviceContext.ExecuteScalar(ScriptSelectProdutoEstoque(), new { codProduto }, null), 0)
            };
        }

        public UnidadeQueryResult SelectProdutoUnidade(string where, object param)
        {
            // The where condition picks the product and param supplies its values; the scalar is
            // CodUnidade, with 0 as default.
            return new UnidadeQueryResult
            {
                Unidade = AppExtension.DefaultLong(serviceContext.ExecuteScalar(ScriptSelectProdutoUnidade(where), param, null), 0)
            };
        }

        public QuantidadeQueryResult SelectQuantidadeProdutoEstoque(long codProduto)
        {
            return new QuantidadeQueryResult
            {
                Quantidade = AppExtension.DefaultInt(serviceContext.ExecuteScalar(ScriptSelectQuantidadeEstoque(), new { codProduto }, null), 0)
            };
        }

        /// <summary>
        /// CodInterno arrives as a string and, together with CodProduto, limits the update to the
        /// LocalizaProdutos rows matching both.
        /// </summary>
        public void UpdateEmpresaLocalizaProdutos(long CodEmpresa, string CodInterno, long CodProduto)
        {
            // The update runs in its own transaction. Any exception is rolled back and thrown again
            // to the caller.
            serviceContext.StartTransaction();
            try
            {
                serviceContext.Execute(ScriptUpdateEmpresaLocalizaProdutos(), new { Empresa = CodEmpresa, CodInterno, CodProduto });
                serviceContext.Commit();
            }
            catch
            {
                serviceContext.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Sets Produtos.CodUnidade directly, without the transaction that
        /// UpdateEmpresaLocalizaProdutos opens.
        /// </summary>
        public void UpdateProdutoUnidade(long codProduto, long unidade)
        {
            serviceContext.Execute(ScriptUpdateProdutoUnidade(), new { codProduto, unidade });
        }

        #region Scripts

        /// <summary>
        /// Static property rather than a method, so its callers pass it without parentheses.
        /// </summary>
        private static string ScriptSelectInformacoesDadosEntidades => @"SELECT CodEntidade, Codigo, Descreve, CodInterno, Unidade, Empresa, Detalhes, Inativa FROM DadosEntidades WHERE CodEntidade = @CodEntidade";

        private string ScriptSelectCustosPreco()
        {
            return @"
                SELECT Custo, CustoReposição, CustoMédio, CustoGerencial, Preço
                FROM Produtos
                WHERE CodProduto = @CodProduto
            ";
        }

        private string ScriptSelectProdutoEstoque()
        {
            return @"
                SELECT Estoque
                FROM Produtos
                WHERE CodProduto = @CodProduto
            ";
        }

        private string ScriptUpdateProdutoUnidade()
        {
            return @"
                UPDATE Produtos
                SET CodUnidade = @Unidade
                WHERE CodProduto = @CodProduto
            ";
        }

        /// <summary>
        /// The Count alias labels MAX(CodProduto) and is the column name CountProdutosTotal reads.
        /// </summary>
        private string ScriptCountProdutosTotal()
        {
            return @"
                SELECT MAX(CodProduto) as Count
                FROM Produtos
            ";
        }

        private string ScriptGetCodProduto()
        {
            return @"SELECT CodProduto FROM Produtos WHERE CodProduto = @CodProduto";
        }
        /// <summary>
        /// Filters on both the legacy code and the migration id, so the same legacy code under
        /// another migration does not match.
        /// </summary>
        private string ScriptGetCodProdutoLegado()
        {
            return @"
            SELECT 
                  CodProdutoLegado
            FROM Produtos
            WHERE CodProdutoLegado = @CodProdutoLegado AND CodMigracao = @CodMigracao";
        }

        /// <summary>
        /// The condition text goes after WHERE unchanged; any parameter names in it must exist on
        /// the param object passed to CountProduto.
        /// </summary>
        private string ScriptCountProdutos(string where)
        {
            return $@"
                SELECT Count(1) 
                FROM Produtos 
                WHERE {where}
            ";
        }

        private string ScriptSelectEstoques()
        {
            return $@"
                SELECT CodEstoque
                FROM TiposEstoque
            ";
        }

        private string ScriptSelectQuantidadeEstoque()
        {
            return @"
                SELECT Estoque 
                FROM Produtos 
                WHERE CodProduto = @CodProduto
            ";
        }

        /// <summary>
        /// The Count alias is the column name CountProdutosInstalados reads from the first row.
        /// </summary>
        private string ScriptCountProdutosInstalados()
        {
            return @"
                Select Count(1) as Count
                From ClientesProdutos 
                Where CodProduto = @CodProduto And CodCliente = @CodCliente
            ";
        }

        private string ScriptSelectProdutoUnidade(string where)
        {
            return $@"
                SELECT CodUnidade 
                FROM Produtos 
                WHERE {where} 
            ";
        }

        /// <summary>
        /// Copies one Produtos row into Produtos_Log; values are matched by position, so the INSERT
        /// column list and the SELECT list must keep the same order and length, and a column added
        /// to one must be added to the other at the same place.
        /// </summary>
        private string ScriptGravaLogProdutos()
        {
            return @"
                Insert Into Produtos_Log (CodProduto, Similar, CodFabricante, CodMarca, Conversao, Descriçao, DescriçaoNF, CodSecao, CodGrupo,
				    CodSubGrupo, Unidade, PreçoAnterior, Alteraçao, Preço, Estoque, Custo, DataCadastro, Localiza1, Localiza2,
				    Localiza3, VendaNegativa, Minimo, Maximo, Classe, Aplicaçao, Lucro, Foto, Cancelado, CustoReposição, 
				    CustoGerencial, CustoMédio, ICMSEntrada, ICMSSaída, SituaçãoTributária,	SubstituiçãoTributária,
				    CodSituaçãoTributária, IPI, ItemGeral, ReduçãoICMSVenda, MasterGrade, TipoMoeda, PreçoDolar, CustoDolar,
				    ProdutoKit, Etiqueta, CobraLocado, Pontos, Lucro2, CodUnidade, ComissãoProduto, SemDevolução, NCM, CSOSN, 
				    CodigoBarras, MovEstoque, PercentualImposto, OcultaInventário, AcréscimoInstalação, AcréscimoMensal,
				    CodigoViaseg, CEST, GrupoOrçamento, ControlaRastreabilidade, CSTNContr, CSOSNNContr, UnidadesExcessões,
				    TributaçãoMonofásicaPisCofins, DescrAlternativa, NãoEnviarAssistência, DiferimentoICMSVenda, SemGETIN,
				    IsentoFCP, ScTTD212, CodCategoria)
                Select CodProduto, Similar, CodFabricante, CodMarca, Conversao, Descriçao, DescriçaoNF, CodSecao, CodGrupo,
				    CodSubGrupo, Unidade, PreçoAnterior, Alteraçao, Preço, Estoque, Custo, DataCadastro, Localiza1, Localiza2,
				    Localiza3, VendaNegativa, Minimo, Maximo, Classe, Aplicaçao, Lucro, Foto, Cancelado, CustoReposição, 
				    CustoGerencial, CustoMédio, ICMSEntrada, ICMSSaída, SituaçãoTributária,	SubstituiçãoTributária,
				    CodSituaçãoTributária, IPI, ItemGeral, ReduçãoICMSVenda, MasterGrade, TipoMoeda, PreçoDolar, CustoDolar,
				    ProdutoKit, Etiqueta, CobraLocado, Pontos, Lucro2, CodUnidade, ComissãoProduto, SemDevolução, NCM, CSOSN, 
				    CodigoBarras, MovEstoque, PercentualImposto, OcultaInventário, AcréscimoInstalação, AcréscimoMensal,
				    CodigoViaseg, CEST, GrupoOrçamento, ControlaRastreabilidade, CSTNContr, CSOSNNContr, UnidadesExcessões,
				    TributaçãoMonofásicaPisCofins, DescrAlternativa, NãoEnviarAssistência, DiferimentoICMSVenda, SemGETIN,
				    IsentoFCP, ScTTD212, CodCategoria
                From Produtos
                Where CodProduto = @CodProduto
            ";
        }

        /// <summary>
        /// The subquery picks the newest log row by highest CodInterno; GetDate() records the
        /// database server's clock, not the application's.
        /// </summary>
        private string ScriptSetUsuarioDataLogProdutos()
        {
            return @"
                Update 
                    Produtos_Log
                SET 
                    UsuárioGravação = @Usuario, 
                    DataHora = GetDate()
                Where 
                    CodInterno = (SELECT TOP(1) CodInterno From Produtos_Log Order By CodInterno Desc)
            ";
        }

        private string ScriptSelectCodInternoLocalizaProdutos()
        {
            return @"
                SELECT CodInterno
                FROM LocalizaProdutos
                WHERE CodProduto = @CodProduto
            ";
        }

        private string ScriptUpdateEmpresaLocalizaProdutos()
        {
            return @"
                UPDATE LocalizaProdutos
                SET CodEmpresa = @Empresa
                WHERE CodInterno = @CodInterno AND CodProduto = @CodProduto
            ";
        }

        private string ScriptSelectCodProduto(string where)
        {
            return $@"
                SELECT CodProduto
                FROM Produtos
                WHERE {where}
            ";
        }

        /// <summary>
        /// Counts LocalizaProdutos entries of one product for one company and stock type; the
        /// single result row is read by the QuantidadeProduto alias.
        /// </summary>
        private static string ScriptCountQuantidadeProdutosLocalizaProdutos => @"
              SELECT COUNT(CodProduto) AS QuantidadeProduto
              FROM LocalizaProdutos LP
              WHERE LP.CodProduto = @CodProduto AND LP.CodEmpresa = @CodEmpresa AND LP.TipoEstoque = @TipoEstoque";

        #endregion Scripts
    }
}
