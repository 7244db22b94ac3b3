/*
 * Converts one spreadsheet product row into a product record, either as a new product or as an
 * overwrite of one already migrated, and then gives that product a stock-location row for each
 * company of its unit and each stock type. The entry method resolves the product code, builds the
 * record, registers brand, section, group, subgroup and budget group as entity values, and then
 * chooses between insert and update. The update path logs the product and, when any cost differs
 * from the stored one, writes a cost-history row before updating by product code. Errors are
 * rethrown with the sheet name and line number.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ProdutosExcel
    {
        private static InfraController Controller => InfraController.Instancia;
        /// <summary>
        /// The session singleton supplies the admin flag that steers insert versus update, and the
        /// unit used when a product has none.
        /// </summary>
        private static SessaoUsuario Sessao => SessaoUsuario.Instancia;

        /// <summary>
        /// Returns "Produto: code - description" for the log; with permiteAtualizacao set, the row
        /// overwrites an existing product found by its legacy code within the given unit.
        /// </summary>
        public static string ConvertProdutosExcel(ProdutoExcel drw, string conversionUser, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade)
        {

            try
            {
                long codProduto = 0;
                // An existing code is looked up only when updates are allowed; a result of 0 means
                // no match, and a fresh code is then drawn from entity sequence 9.
                if (permiteAtualizacao)
                {
                    codProduto = Controller.SelectCodProdutoSobreposicao(drw.COD_PRODUTO_LEGADO, unidade);
                }

                // Brand, section, group and subgroup codes are whatever InsertDadosEntidades
                // returns for the spreadsheet text; a blank ATIVO cell is read as "SIM" before
                // being inverted into Cancelado.
                var produto = new Produtos
                {
                    Convertido = true,
                    CodProdutoLegado = drw.COD_PRODUTO_LEGADO,
                    CodProduto = codProduto.Equals(0) ? Controller.SelectDadoEntidadeIncrement(9, true).DadoEntidade.DefaultLong() : codProduto,
                    
                    CodUnidade = unidade,
                    Descricao = drw.DESCRICAO,
                    Unidade = drw.UNIDADE_MEDIDA,
                    Custo = drw.CUSTO.DefaultDecimal(0),
                    Lucro2 = drw.LUCRO.DefaultDecimal(0),
                    CodFabricante = drw.COD_FABRICANTE,
                    CodMarca = Controller.InsertDadosEntidades(drw.MARCA, 2, 28),
                    CodSecao = Controller.InsertDadosEntidades(drw.SECAO, 3, 29),
                    CodGrupo = Controller.InsertDadosEntidades(drw.GRUPO, 4, 30),
                    CodMigracao = InfraController.IdMigracao.Item1,
                    GrupoOrcamento = drw.GRUPO_ORCAMENTO,
                   
                    CodSubGrupo = Controller.InsertDadosEntidades(drw.SUB_GRUPO, 5, 31),
                    NCM = drw.NCM,
                    CodigoBarras = drw.CODIGO_BARRAS,
                    CEST = drw.CEST,
                    Cancelado = !Generic.SimNaoToBoolean(drw.ATIVO.DefaultString("SIM")),
                    Minimo = drw.MINIMO.DefaultInt(0),
                    Maximo = drw.MAXIMO.DefaultInt(0),
                    SituacaoTributaria = drw.SITUACAO_TRIBUTARIA,
                    CodSituacaoTributaria = drw.CST_PRODUTO,
                    CSTNContr = drw.CST_NAO_CONTRIBUINTE,
                    CSOSN = drw.CSOSN_PRODUTO,
                    CSOSNNContr = drw.CSOSN_NAO_CONTRIBUINTE,
                    Preco = drw.PRECO_VENDA.DefaultDecimal(0),
                    PrecoAnterior = 0,
                    Estoque = 0,
                    DataCadastro = DateTime.Now.Date,
                    VendaNegativa = true,
                    SubstituicaoTributaria = 0,
                    TipoMoeda = "R$",
                    CobraLocado = false,
                    
                    AplicacaoEspecificacaoTecnica = drw.APLICACAO_ESPECIFICACAO_TECNICA,
                    DescricaoAlternativa = drw.DESCRICAO_ALTERNATIVA,
                    CstIBSCBS= drw.CST_IBSCBS,
                    cClassTrib= drw.C_CLASS_TRIB
                };

                // A converted product is set as its own similar and its own grade master, and its
                // invoice description starts equal to the main description.
                produto.Similar = produto.CodProduto;
                produto.MasterGrade = produto.CodProduto;
                produto.DescricaoNF = produto.Descricao;

                // The budget group is only registered as an entity value here; the return is not
                // kept because GrupoOrcamento already holds the text.
                Controller.InsertDadosEntidades(produto.GrupoOrcamento, 274, 0);
                // The update path is taken when updates are allowed or when the session user is
                // not a converter admin, so a non-admin goes through UpdateProdutosExcel even with
                // a freshly drawn code; only an admin without permiteAtualizacao inserts.
                if (permiteAtualizacao || !Sessao.AdminConversor)
                    UpdateProdutosExcel(produto, conversionUser);
                else
                    Controller.PersistService(TabelasServiceEnum.Produtos, produto);

                // Runs after the product row is written, so the location rows refer to a stored
                // code.
                ValidacoesPosMigracao(produto);

                return $"Produto: {produto.CodProduto} - {produto.Descricao}";
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }

        #region Validacoes
        /// <summary>
        /// Writes one LocalizaProdutos row per company of the product's unit and per stock type, so
        /// 2 companies and 3 stock types give 6 rows, updating rows that already exist and
        /// inserting the rest.
        /// </summary>
        private static void ValidacoesPosMigracao(Produtos produto)
        {
            // A product saved with unit 0 is moved in storage to the session's unit, but the
            // in-memory CodUnidade stays 0, so the company list below is still read for unit 0.
            if (produto.CodUnidade == 0)
                Controller.UpdateUnidadeProduto(produto.CodProduto, SessaoUsuario.Instancia.CodUnidade);
            // Inserir produtos em todas as empresas e estoques
            #region Insert LocalizaProduto para todas as empresas e tipo de estoque
            List<long> lEmpresas = Controller.SelectEmpresasList(produto.CodUnidade.DefaultLong()).EmpresasList;
            List<long> lTiposEstoque = Controller.SelectEstoques().Estoques;
            foreach (long emp in lEmpresas)
            {
                foreach (long est in lTiposEstoque)
                {
                    // Each location row starts at zero stock and copies the product's limits,
                    // price and costs; Localiza, Classe and the reposicao, gerencial and medio
                    // costs are whatever the Produtos object holds, since the conversion does not
                    // set them.
                    LocalizaProdutos localizaProduto = new LocalizaProdutos()
                    {
                        CodEmpresa = emp,
                        CodProduto = produto.CodProduto,
                        Estoque = 0,
                        Localiza1 = produto.Localiza1,
                        Localiza2 = produto.Localiza2,
                        Localiza3 = produto.Localiza3,
                        Minimo = produto.Minimo,
                        Maximo = produto.Maximo,
                        Classe = produto.Classe,
                        Preco = produto.Preco,
                        Custo = produto.Custo,
                        CustoReposicao = produto.CustoReposicao,
                        CustoGerencial = produto.CustoGerencial,
                        CustoMedio = produto.CustoMedio,
                        TipoEstoque = est,
                        EventosProduto = "CONVERTE " + $"{DateTime.Now:dd/MM/yyyy HH:mm:ss}" + " - Produto Cadastrado por Conversao"
                    };

                    // Existence is checked per product, company and stock type, so running the
                    // conversion again updates these rows instead of duplicating them.
                    if (Controller.ProdutoCadastradoLocalizaProdutos(produto.CodProduto, emp, est))
                        Controller.PersistService(TabelasServiceEnum.LocalizaProdutos, localizaProduto, OperacaoDbEnum.Update, $"CodProduto = {produto.CodProduto} AND CodEmpresa = {emp} AND TipoEstoque = {est}");
                    else
                        Controller.PersistService(TabelasServiceEnum.LocalizaProdutos, localizaProduto);
                }
            }
            #endregion
        }
        #endregion

        #region Persist
        /// <summary>
        /// Logs the product for the conversion user, records a cost history when costs change, then
        /// updates the product row matched on its own CodProduto.
        /// </summary>
        private static void UpdateProdutosExcel(Produtos p, string conversionUser)
        {
            Controller.GravaLogProdutos(p.CodProduto, conversionUser);

            ProdutoCustosPrecoQueryResult produtoCustosPreco = Controller.SelectCustosProduto(p.CodProduto);
            // A difference in any of the four costs produces a single history row holding the
            // stored, previous values and price, not the incoming ones.
            if (
               p.Custo != produtoCustosPreco.Custo ||
               p.CustoReposicao != produtoCustosPreco.CustoReposicao ||
               p.CustoMedio != produtoCustosPreco.CustoMedio ||
               p.CustoGerencial != produtoCustosPreco.CustoGerencial
            )
            {
                // Planilha and Conciliadora each consume a new number, from entity sequences 16
                // and 346; a Conciliadora that does not parse is stored as null.
                HistoricosCustos hc = new HistoricosCustos()
                {
                    Planilha = Controller.SelectDadoEntidadeIncrement(16, true).DadoEntidade.DefaultLong(0),
                    CodProduto = p.CodProduto,
                    Atualizacao = DateTime.Now,
                    Custo = produtoCustosPreco.Custo,
                    CustoReposicao = produtoCustosPreco.CustoReposicao,
                    CustoMedio = produtoCustosPreco.CustoMedio,
                    CustoGerencial = produtoCustosPreco.CustoGerencial,
                    PrecoVenda = produtoCustosPreco.Preco,
                    Usuario = conversionUser,
                    Entrada = DateTime.Now,
                    Conciliadora = Controller.SelectDadoEntidadeIncrement(346, true).DadoEntidade.DefaultLong(null),
                    Operacao = conversionUser,
                    DescricaoProduto = p.Descricao,
                    TextoAlteracao = conversionUser,
                    Quantidade = Controller.QuantidadeProdutoEstoque(p.CodProduto).Quantidade
                };

                Controller.PersistService(TabelasServiceEnum.HistoricoCustos, hc);
            }

            string where = "CodProduto = @CodProduto";
            Controller.PersistService(TabelasServiceEnum.Produtos, p, OperacaoDbEnum.Update, where);
        }
        #endregion
    }
}
