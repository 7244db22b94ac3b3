/*
 * Checks one row of the leased-products correction sheet and returns its problems as
 * InconsistenciaExcel entries. ValidateCorrigeLocadosExcel runs schema checks on five columns,
 * then adds the results of BusinessRulesCorrigeLocados. Those rules check that the client exists
 * in the Service or the client sheet from DadosConverter, validate product code and quantity, and
 * restrict MODALIDADE to a fixed set of letters. Unexpected failures are rethrown with the sheet
 * and line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class CorrigeLocadosExcelValidations
    {
        /// <summary>
        /// Resolves to InfraController.Instancia on every access, so every query here uses that
        /// shared instance.
        /// </summary>
        static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Extension on DataRow. countLine is the row number written into the inconsistencies, and
        /// countLineTotal is used only in the business-rule error message.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateCorrigeLocadosExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            List<InconsistenciaExcel> validacao = new List<InconsistenciaExcel>();
            try
            {
                validacao.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(""), sprTable, "COD_PESSOA_LEGADO", dbTable, "CodCliente", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["COD_PRODUTO_LEGADO"].DefaultString(""), sprTable, "COD_PRODUTO_LEGADO", dbTable, "CodProduto", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["QUANTIDADE"].DefaultString(""), sprTable, "QUANTIDADE", dbTable, "Quantidade", countLine));
                // DATA_INSTALACAO is the only column here passed with the extra true, false
                // SchemaValidation options.
                validacao.AddRange(GenericValidations.SchemaValidation(drw["DATA_INSTALACAO"].DefaultString(""), sprTable, "DATA_INSTALACAO", dbTable, "Data", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["MODALIDADE"].DefaultString(""), sprTable, "MODALIDADE", dbTable, "Modalidade", countLine));

                // Business rules run even after schema failures, so a row can report both.
                validacao.AddRange(BusinessRulesCorrigeLocados(drw, sprTable, countLine, countLineTotal, unidade, permiteAtualizacao, dados));
                return validacao;
            }
            catch (Exception ex)
            {
                // Only the inner message is kept in the rethrown exception.
                throw new Exception("Erro validação Produtos Locados\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Collects every business-rule failure for the row instead of stopping at the first one.
        /// </summary>
        static List<InconsistenciaExcel> BusinessRulesCorrigeLocados(DataRow drw, string sprTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {

            try
            {
                List<InconsistenciaExcel> regrasExcel = new List<InconsistenciaExcel>();


                // Remains "" when COD_PESSOA_LEGADO is empty, which also skips the product and
                // quantity checks below.
                string codCliente = "";
                // Upper-cased so that lower-case letters such as "l" match the cases in the
                // switch.
                var modalidade = drw["MODALIDADE"].DefaultString("").ToUpper();

                if (drw["COD_PESSOA_LEGADO"].DefaultString("") != "")
                {
                    var codCliLegado = drw["COD_PESSOA_LEGADO"].DefaultString("");
                    codCliente = Controller.SelectCodCliente(codCliLegado, unidade, permiteAtualizacao, true).DefaultString("");

                    var clienteExcel = dados.Cliente.Find(x => x.CodCliente == codCliLegado);


                    // The client is reported only when it is absent from both the Service and the
                    // client sheet; finding it in either one passes.
                    if (Controller.CountClientesGeneric("CodCliente = @CodCli", new { CodCli = codCliente }) == 0 && clienteExcel == null)
                    {
                        // The migration kind changes only the message text. Non-manual migrations
                        // name the legacy system from IdMigracao.Item2.
                        if(InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                            regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Cliente " + codCliLegado + " não existe na base do Service!"
                            });
                        else
                            regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = $"O Cliente legado: {codCliLegado} não está cadastrado no Service, não teve origem no sistema legado {InfraController.IdMigracao.Item2} ou não está informado na planilha CADASTRO_PESSOAS!"
                            });
                    }
                }

                // Product and quantity are checked only when the client resolved to a non-empty
                // Service code. Otherwise the row gets only client and modalidade messages.
                if (codCliente.Length > 0)
                {

                    // A non-integer product code skips this check. Integers below 1, such as 0 or
                    // -3, are reported.
                    if (int.TryParse(drw["COD_PRODUTO_LEGADO"].DefaultString(""), out int codProd))
                    {
                        if (codProd < 1)
                        {
                            regrasExcel.Add(
                                new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    COLUNA = "COD_PRODUTO_LEGADO",
                                    PLANILHA = sprTable,
                                    VALIDACAO = "Código do Produto deve ser maior que 0 (zero)!"
                                });
                        }
                    }

                    // A non-integer quantity such as "2.5" fails int parsing and is skipped. An
                    // integer 0 or a negative value is reported.
                    if (int.TryParse(drw["QUANTIDADE"].DefaultString(""), out int qtde))
                    {
                        if (qtde <= 0)
                        {
                            regrasExcel.Add(
                                new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    COLUNA = "QUANTIDADE",
                                    PLANILHA = sprTable,
                                    VALIDACAO = "Quantidade deve ser maior que 0 (zero)!"
                                });
                        }
                    }
                }

                // Exactly seven letters are accepted: L, I, V, G, B, E and M. Their cases do
                // nothing.
                switch (modalidade)
                {
                    case "L": { } break;
                    case "I": { } break;
                    case "V": { } break;
                    case "G": { } break;
                    case "B": { } break;
                    case "E": { } break;
                    case "M": { } break;
                    // Any other value, including an empty MODALIDADE, produces the
                    // invalid-modality message.
                    default:
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "MODALIDADE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Modalidade inválida, a modalidade deve ser L = Locado, I = Interno, V = Venda, G = Garantia, B = Gratifica ou E = Empréstimo"
                            });
                        break;
                }
                // An empty list means the row passed every rule here.
                return regrasExcel;
            }
            catch (Exception ex)
            {
                // Reports countLineTotal rather than countLine as the line number.
                throw new Exception(String.Format("Erro validar dados da Planilha {0} - Linha: {1}!\r\n{2}", sprTable, countLineTotal, ex.Message));
            }
        }
    }
}
