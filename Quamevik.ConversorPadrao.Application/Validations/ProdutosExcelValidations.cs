/*
 * Checks one product spreadsheet row and returns every problem found as a list of
 * InconsistenciaExcel entries, rather than stopping at the first one. ValidateProdutosExcel first
 * passes each product column's text, its sheet column name and a destination field name to
 * SchemaValidation. It then hands the same row to BusinessRuleProdutos, which applies value rules
 * and runs database lookups through the shared InfraController instance. The business rules read
 * InfraController.IdMigracao to decide how legacy codes are matched. The lookups run on every
 * call, one row at a time, and any exception is rethrown with the sheet and row added to its
 * message.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    /// <summary>
    /// Holds only static extension logic and keeps no state of its own beyond the controller
    /// accessor.
    /// </summary>
    public static class ProdutosExcelValidations
    {
        /// <summary>
        /// Reads InfraController.Instancia on every access, so each lookup below uses whatever
        /// instance that property returns at the time of the call.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// sprTable is the sheet name written into each inconsistency, and countLine becomes the
        /// reported LINHA. dbTable and the second name in each block go to SchemaValidation with
        /// the cell text. dt, permiteAtualizacao and unidade are only forwarded to
        /// BusinessRuleProdutos. Every column read here must exist in the row's table, because the
        /// DataRow string indexer throws ArgumentException for an unknown column. The catch below
        /// turns that into a failure of the whole call rather than an inconsistency.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateProdutosExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, DataTable dt, bool permiteAtualizacao, long unidade)
        {
            // Collects results from both stages: schema results first, in column order, then
            // business-rule results.
            List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();
            // An exception from the schema checks or from the business rules lands in the catch at
            // the end of this method.
            try
            {

                #region COD_PRODUTO_LEGADO
                // Each block converts the cell with DefaultString and passes the sheet column, the
                // destination field name and countLine to SchemaValidation. The two trailing flags
                // differ between columns, so keep them exactly as they are when copying a block.
                inconsistencias.AddRange(drw["COD_PRODUTO_LEGADO"].DefaultString()
                                                                   .SchemaValidation(sprTable, "COD_PRODUTO_LEGADO", dbTable, "CodProdutoLegado", countLine, false, false));
                #endregion

                #region DESCRICAO
                // The destination name is passed exactly as spelled here, accents included, so
                // changing the spelling changes what SchemaValidation receives.
                inconsistencias.AddRange(drw["DESCRICAO"].DefaultString()
                                                         .SchemaValidation(sprTable, "DESCRICAO", dbTable, "Descriçao", countLine, false, false));
                #endregion

                #region UNIDADE_MEDIDA
                // UNIDADE_MEDIDA, SECAO, GRUPO, SUB_GRUPO and MARCA are the only columns that pass
                // false then true as the two flags. COD_PRODUTO_LEGADO and DESCRICAO pass false
                // twice, and every other column passes true then false.
                inconsistencias.AddRange(drw["UNIDADE_MEDIDA"].DefaultString()
                                                              .SchemaValidation(sprTable, "UNIDADE_MEDIDA", dbTable, "Unidade", countLine, false, true));
                #endregion

                #region CUSTO
                // CUSTO is checked for negatives again in BusinessRuleProdutos, so one cell may be
                // reported by both stages.
                inconsistencias.AddRange(drw["CUSTO"].DefaultString()
                                                     .SchemaValidation(sprTable, "CUSTO", dbTable, "Custo", countLine, true, false));
                #endregion

                #region LUCRO
                // The sheet column LUCRO is paired with the field name Lucro2; the business rules
                // later read the same LUCRO cell.
                inconsistencias.AddRange(drw["LUCRO"].DefaultString()
                                                        .SchemaValidation(sprTable, "LUCRO", dbTable, "Lucro2", countLine, true, false));
                #endregion

                #region CodFabricante
                inconsistencias.AddRange(drw["COD_FABRICANTE"].DefaultString()
                                                              .SchemaValidation(sprTable, "COD_FABRICANTE", dbTable, "CodFabricante", countLine, true, false));
                #endregion

                #region CodSecao
                inconsistencias.AddRange(drw["SECAO"].DefaultString()
                                                     .SchemaValidation(sprTable, "SECAO", dbTable, "CodSecao", countLine, false, true));
                #endregion

                #region CodGrupo
                inconsistencias.AddRange(drw["GRUPO"].DefaultString()
                                                     .SchemaValidation(sprTable, "GRUPO", dbTable, "CodGrupo", countLine, false, true));
                #endregion

                #region CodSubGrupo
                inconsistencias.AddRange(drw["SUB_GRUPO"].DefaultString()
                                                         .SchemaValidation(sprTable, "SUB_GRUPO", dbTable, "CodSubGrupo", countLine, false, true));
                #endregion

                #region CodMarca
                inconsistencias.AddRange(drw["MARCA"].DefaultString()
                                                     .SchemaValidation(sprTable, "MARCA", dbTable, "CodMarca", countLine, false, true));
                #endregion

                #region GrupoOrçamento
                inconsistencias.AddRange(drw["GRUPO_ORCAMENTO"].DefaultString()
                                                               .SchemaValidation(sprTable, "GRUPO_ORCAMENTO", dbTable, "GrupoOrçamento", countLine, true, false));
                #endregion

                #region NCM
                inconsistencias.AddRange(drw["NCM"].DefaultString()
                                                         .SchemaValidation(sprTable, "NCM", dbTable, "NCM", countLine, true, false));
                #endregion

                #region CodigoBarras
                inconsistencias.AddRange(drw["CODIGO_BARRAS"].DefaultString()
                                                             .SchemaValidation(sprTable, "CODIGO_BARRAS", dbTable, "CodigoBarras", countLine, true, false));
                #endregion

                #region CEST
                inconsistencias.AddRange(drw["CEST"].DefaultString()
                                                    .SchemaValidation(sprTable, "CEST", dbTable, "CEST", countLine, true, false));
                #endregion

                #region Cancelado
                // The sheet column ATIVO is paired with the field name Cancelado, and both names
                // are passed as written.
                inconsistencias.AddRange(drw["ATIVO"].DefaultString()
                                                     .SchemaValidation(sprTable, "ATIVO", dbTable, "Cancelado", countLine, true, false));
                #endregion

                #region Minimo
                inconsistencias.AddRange(drw["MINIMO"].DefaultString()
                                                      .SchemaValidation(sprTable, "MINIMO", dbTable, "Minimo", countLine, true, false));
                #endregion

                #region Maximo
                inconsistencias.AddRange(drw["MAXIMO"].DefaultString()
                                                      .SchemaValidation(sprTable, "MAXIMO", dbTable, "Maximo", countLine, true, false));
                #endregion

                #region SituaçãoTributária
                // SITUACAO_TRIBUTARIA gets a schema check here and a letter check in
                // BusinessRuleProdutos.
                inconsistencias.AddRange(drw["SITUACAO_TRIBUTARIA"].DefaultString()
                                                                   .SchemaValidation(sprTable, "SITUACAO_TRIBUTARIA", dbTable, "SituaçãoTributária", countLine, true, false));
                #endregion

                #region CodSituaçãoTributária
                // The four CST and CSOSN columns are schema-checked here, then parsed as integers
                // of at most three characters in BusinessRuleProdutos.
                inconsistencias.AddRange(drw["CST_PRODUTO"].DefaultString()
                                                  .SchemaValidation(sprTable, "CST_PRODUTO", dbTable, "CodSituaçãoTributária", countLine, true, false));

                #endregion

                #region CSTNContr
                inconsistencias.AddRange(drw["CST_NAO_CONTRIBUINTE"].DefaultString()
                                                                    .SchemaValidation(sprTable, "CST_NAO_CONTRIBUINTE", dbTable, "CSTNContr", countLine, true, false));
                #endregion

                #region CSOSN
                inconsistencias.AddRange(drw["CSOSN_PRODUTO"].DefaultString()
                                                             .SchemaValidation(sprTable, "CSOSN_PRODUTO", dbTable, "CSOSN", countLine, true, false));
                #endregion

                #region CSOSNNContr
                inconsistencias.AddRange(drw["CSOSN_NAO_CONTRIBUINTE"].DefaultString()
                                                                      .SchemaValidation(sprTable, "CSOSN_NAO_CONTRIBUINTE", dbTable, "CSOSNNContr", countLine, true, false));
                #endregion

                #region Preço
                // PRECO_VENDA is paired with the field name Preço and is checked for negatives
                // later.
                inconsistencias.AddRange(drw["PRECO_VENDA"].DefaultString()
                                                           .SchemaValidation(sprTable, "PRECO_VENDA", dbTable, "Preço", countLine, true, false));
                #endregion

                #region DescrAlternativa
                // DESCRICAO_ALTERNATIVA is also length-checked in the business rules, which report
                // more than 100 characters.
                inconsistencias.AddRange(drw["DESCRICAO_ALTERNATIVA"].DefaultString()
                                                                     .SchemaValidation(sprTable, "DESCRICAO_ALTERNATIVA", dbTable, "DescrAlternativa", countLine, true, false));
                #endregion

                #region Aplicaçao
                inconsistencias.AddRange(drw["APLICACAO_ESPECIFICACAO_TECNICA"].DefaultString()
                                                                               .SchemaValidation(sprTable, "APLICACAO_ESPECIFICACAO_TECNICA", dbTable, "Aplicaçao", countLine, true, false));
                #endregion

                #region REGRAS

                // Runs after all schema checks whatever they returned, so a row with schema
                // problems still gets its business rules and database lookups. CST_IBSCBS and
                // C_CLASS_TRIB are read only by these rules and get no schema block above.
                inconsistencias.AddRange(BusinessRuleProdutos(drw, sprTable, countLine, countLineTotal, dt, permiteAtualizacao, unidade));

                #endregion

                return inconsistencias;
            }
            catch (Exception e)
            {
                // Any failure, including one already wrapped by BusinessRuleProdutos, is rethrown
                // as a plain Exception. Its text is this prefix followed by the inner message, and
                // only that message is carried over.
                throw new Exception("Erro validação Produtos\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Applies value rules and database checks to one row and returns the inconsistencies
        /// found. countLine is reported as LINHA in each entry, while countLineTotal appears only
        /// in the error message if something throws. The row must contain every column read below,
        /// CST_IBSCBS and C_CLASS_TRIB included.
        /// </summary>
        private static List<InconsistenciaExcel> BusinessRuleProdutos(DataRow drw, string sprTable,int countLine, int countLineTotal ,DataTable dtProd, bool permiteAtualizacao, long unidade)
        {
            try
            {

                List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

                // Uppercased once so that the letter check further down accepts lower case: 'i'
                // becomes 'I' and passes, while 'x' becomes 'X' and is reported.
                var situacaoTributaria = drw["SITUACAO_TRIBUTARIA"].DefaultString().ToUpper();

                // Looks for a product already stored with this legacy code under the current
                // migration id. This query runs for every row, whatever permiteAtualizacao is; a
                // count above zero marks the row as a duplicate only when overwriting is not
                // allowed.
                var duplicadoIdMigracao = Controller.CountProdutos("CodProdutoLegado = @CodProduto AND CodMigracao = @CodMigracao",
                                                                new
                                                                {
                                                                    CodProduto = drw["COD_PRODUTO_LEGADO"],
                                                                    CodMigracao = InfraController.IdMigracao.Item1,
                                                                }) > 0;


                // Under the manual migration with overwriting allowed, the legacy code must
                // already match a stored product through GetCodProduto. A CodProduto of 0 in the
                // result is taken as not found. This branch and the next test the same id for
                // equality and inequality, so exactly one of them runs when permiteAtualizacao is
                // true.
                if (InfraController.IdMigracao.Item1.Equals((int)EnumMigracoes.Manual) && permiteAtualizacao)
                {
                    long codProdutoLegado =0;
                    // A cell that is not a whole number leaves codProdutoLegado at 0, so the
                    // lookup is made with 0 and the message shows 0. For example, 'A12' becomes 0,
                    // and so does a DBNull cell, whose ToString is empty.
                    long.TryParse(drw["COD_PRODUTO_LEGADO"].ToString(), out codProdutoLegado);
                    if (Controller.GetCodProduto(codProdutoLegado).CodProduto.Equals(0))
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "COD_PRODUTO_LEGADO",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Foi inserido um produto {codProdutoLegado} que não existe na base para sobrepor, primeiro, cadastre o produto."
                        }); ;
                    }
                }

                // For any other migration the lookup goes through GetCodProdutoLegado with the
                // migration id, so the legacy code must exist under that migration. A CodProduto
                // of 0 again means not found, and the same TryParse fallback to 0 applies.
                if (InfraController.IdMigracao.Item1 != (int)EnumMigracoes.Manual && permiteAtualizacao)
                {
                    long codProdutoLegado = 0;
                    long.TryParse(drw["COD_PRODUTO_LEGADO"].ToString(), out codProdutoLegado);
                    if (Controller.GetCodProdutoLegado(codProdutoLegado, InfraController.IdMigracao.Item1).CodProduto.Equals(0))
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "COD_PRODUTO_LEGADO",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Foi inserido um produto {codProdutoLegado} que não existe na base para sobrepor, primeiro, cadastre o produto."
                        }); ;
                    }
                }
                // This flag is raised when the row's legacy code already exists for this
                // migration id and overwriting is not allowed. With overwriting allowed, that
                // product is the one the row overwrites.
                if (duplicadoIdMigracao && !permiteAtualizacao)
                {
                    // The message shows Item2 of IdMigracao, while the count query above filtered
                    // on Item1.
                    inconsistencias.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "COD_PRODUTO_LEGADO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Já existe um cadastro com o mesmo COD_PRODUTO_LEGADO para o IdMigração " + InfraController.IdMigracao.Item2,
                    });
                }

                // Requires exactly two characters: 'UN' passes, while 'UND' or 'U' is reported.
                if (drw["UNIDADE_MEDIDA"].DefaultString().Length != 2)
                {
                    inconsistencias.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "UNIDADE_MEDIDA",
                        PLANILHA = sprTable,
                        VALIDACAO = "Deve conter 2 dígitos, exemplo: UN, MT, PÇ.",
                    });
                }

                // Only values that parse as decimal are range-checked; text that fails to parse
                // adds nothing here. Parsing uses the current culture, so the accepted separators
                // follow that setting. For example, '-3' parses to -3 and is reported, while '0'
                // passes.
                if (decimal.TryParse(drw["CUSTO"].DefaultString(), out decimal resultCusto))
                {
                    if (resultCusto < 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CUSTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não pode ser menor que 0 (zero)!",
                        });
                    }
                }

                // Same rule as CUSTO: a parsed LUCRO below zero is reported, and text that does
                // not parse is left alone here.
                if (decimal.TryParse(drw["LUCRO"].DefaultString(), out decimal resultLucro))
                {
                    if (resultLucro < 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "LUCRO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não pode ser menor que 0 (zero)!",
                        });
                    }
                }

                // MINIMO and MAXIMO must parse as int to be checked at all. '2.5' or a number
                // beyond int range adds nothing here, while '-1' is reported. Each value is tested
                // on its own.
                if (int.TryParse(drw["MINIMO"].DefaultString(), out int resultMinimo))
                {
                    if (resultMinimo < 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "MINIMO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não pode ser menor que 0 (zero)!",
                        });
                    }
                }

                // Same int rule as MINIMO, applied to MAXIMO.
                if (int.TryParse(drw["MAXIMO"].DefaultString(), out int resultMaximo))
                {
                    if (resultMaximo < 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "MAXIMO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não pode ser menor que 0 (zero)!",
                        });
                    }
                }

                // Accepts an empty string or one of the six listed letters after uppercasing. Any
                // other text, such as 'II' or 'X', is reported.
                if (situacaoTributaria != "" &&
                    situacaoTributaria != "I" &&
                    situacaoTributaria != "F" &&
                    situacaoTributaria != "D" &&
                    situacaoTributaria != "T" &&
                    situacaoTributaria != "S" &&
                    situacaoTributaria != "N")
                {
                    inconsistencias.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "SITUACAO_TRIBUTARIA",
                        PLANILHA = sprTable,
                        VALIDACAO = "A Situação Tributária deve ser: I, F, D, T, S, N ou Vazio!",
                    });
                }

                // Length counts characters: 100 passes and 101 is reported.
                if (drw["DESCRICAO_ALTERNATIVA"].DefaultString().Length > 100)
                {
                    inconsistencias.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "DESCRICAO_ALTERNATIVA",
                        PLANILHA = sprTable,
                        VALIDACAO = "A Descrição alternativa contém mais de 100 caracteres",
                    });
                }

                // An empty cell skips the check. int.Parse throws on non-integer or out-of-range
                // text, and the bare catch turns that into one combined message, so '1A' yields
                // only the catch entry. A parsed value can yield two entries: '-100' is negative
                // and has four characters, so it is reported twice.
                if (drw["CST_PRODUTO"].DefaultString() != "")
                {
                    try
                    {
                        if (int.Parse(drw["CST_PRODUTO"].DefaultString()) < 0)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CST_PRODUTO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Não pode ter valor negativo!",
                            });
                        }

                        // Length is measured on the text, not on the number, so a sign or leading
                        // zeros count. '0123' parses to 123 but has four characters and is
                        // reported, while '007' passes.
                        if (drw["CST_PRODUTO"].DefaultString().Length > 3)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CST_PRODUTO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Deve conter no máximo 3 dígitos!",
                            });
                        }
                    }
                    catch
                    {
                        // Reached only when parsing throws, in which case neither check above has
                        // added anything for this column.
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CST_PRODUTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Deve ser do tipo Inteiro e ter no máximo 3 dígitos!",
                        });
                    }
                }

                // Same three outcomes as CST_PRODUTO, applied to CST_NAO_CONTRIBUINTE.
                if (drw["CST_NAO_CONTRIBUINTE"].DefaultString() != "")
                {
                    try
                    {
                        if (int.Parse(drw["CST_NAO_CONTRIBUINTE"].DefaultString()) < 0)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CST_NAO_CONTRIBUINTE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Não pode ter valor negativo!",
                            });
                        }

                        if (drw["CST_NAO_CONTRIBUINTE"].DefaultString().Length > 3)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CST_NAO_CONTRIBUINTE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Deve conter no máximo 3 dígitos!",
                            });
                        }
                    }
                    catch
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CST_NAO_CONTRIBUINTE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Deve ser do tipo Inteiro e ter no máximo 3 dígitos!",
                        });
                    }
                }

                // Same rules again, applied to CSOSN_PRODUTO.
                if (drw["CSOSN_PRODUTO"].DefaultString() != "")
                {
                    try
                    {
                        if (int.Parse(drw["CSOSN_PRODUTO"].DefaultString()) < 0)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CSOSN_PRODUTO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Não pode ter valor negativo!",
                            });
                        }

                        if (drw["CSOSN_PRODUTO"].DefaultString().Length > 3)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CSOSN_PRODUTO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Deve conter no máximo 3 dígitos!",
                            });
                        }
                    }
                    catch
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CSOSN_PRODUTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Deve ser do tipo Inteiro e ter no máximo 3 dígitos!",
                        });
                    }
                }

                // Same rules for CSOSN_NAO_CONTRIBUINTE; the four blocks differ only in the column
                // name.
                if (drw["CSOSN_NAO_CONTRIBUINTE"].DefaultString() != "")
                {
                    try
                    {
                        if (int.Parse(drw["CSOSN_NAO_CONTRIBUINTE"].DefaultString()) < 0)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CSOSN_NAO_CONTRIBUINTE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Não pode ter valor negativo!",
                            });
                        }

                        if (drw["CSOSN_NAO_CONTRIBUINTE"].DefaultString().Length > 3)
                        {
                            inconsistencias.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CSOSN_NAO_CONTRIBUINTE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Deve conter no máximo 3 dígitos!",
                            });
                        }
                    }
                    catch
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CSOSN_NAO_CONTRIBUINTE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Deve ser do tipo Inteiro e ter no máximo 3 dígitos!",
                        });
                    }
                }

                // PRECO_VENDA follows the CUSTO rule: only a parsed negative value is reported.
                if (decimal.TryParse(drw["PRECO_VENDA"].DefaultString(), out decimal resultPreco))
                {
                    if (resultPreco < 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "PRECO_VENDA",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não pode ser menor que 0 (zero)!",
                        });
                    }
                }

              



                // ID 356: CST IBS/CBS válido
                if (drw["CST_IBSCBS"].DefaultString() != String.Empty)
                {
                    // The valid code list is fetched again for every row that has a value in this
                    // column.
                    var codigosCst = Controller.GetDadosEntidadesQueryResults(356);
                    // The cell's own ToString is what gets compared with each Codigo, rather than
                    // the DefaultString form tested just above.
                    string codigoCst = drw["CST_IBSCBS"].ToString();

                    // An empty list gets its own message and skips the membership test, so every
                    // row with a value gets this entry for as long as the list stays empty.
                    if (!codigosCst.Any())
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CST_IBSCBS",
                            PLANILHA = sprTable,
                            VALIDACAO = "Nenhum código válido foi encontrado para a entidade CST IBS/CBS (Cod: 356)!"
                        });
                    }
                    else if (!codigosCst.Any(x => x.Codigo == codigoCst))
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CST_IBSCBS",
                            PLANILHA = sprTable,
                            VALIDACAO = $"O código '{codigoCst}' não foi encontrado entre os códigos válidos para CST IBS/CBS!"
                        });
                    }
                }

                // ID 357: C.Class.Trib válido
                if (drw["C_CLASS_TRIB"].DefaultString() != String.Empty)
                {
                    // Same pattern as CST_IBSCBS, with its own list fetched for each row that
                    // fills C_CLASS_TRIB.
                    var codigosClass = Controller.GetDadosEntidadesQueryResults(357);
                    // As above, the raw ToString of the cell is what is matched against each
                    // Codigo.
                    string codigoClass = drw["C_CLASS_TRIB"].ToString();

                    if (!codigosClass.Any())
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "C_CLASS_TRIB",
                            PLANILHA = sprTable,
                            VALIDACAO = "Nenhum código válido foi encontrado para a entidade C.Class.Trib (Cod: 357)!"
                        });
                    }
                    else if (!codigosClass.Any(x => x.Codigo == codigoClass))
                    {
                        inconsistencias.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "C_CLASS_TRIB",
                            PLANILHA = sprTable,
                            VALIDACAO = $"O código '{codigoClass}' não foi encontrado entre os códigos válidos para C.Class.Trib!"
                        });
                    }
                }

                // Entries appear in the order the rules run, so one row can hold several entries
                // for the same column.
                return inconsistencias;
            }
            catch (Exception e)
            {
                // The line reported here is countLineTotal, unlike LINHA in the entries, which
                // uses countLine. ValidateProdutosExcel then adds its own prefix in front of this
                // text.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{e.Message}");
            }
        }
    }
}
