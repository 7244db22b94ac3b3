/*
 * Checks one receivables sheet row before import and returns the problems it finds as
 * InconsistenciaExcel entries, each with the row, column, sheet and message. Bad data is reported
 * this way; only unexpected failures throw. ValidateContasReceberExcel first runs a schema check
 * for each column against a database field name, then adds the results of
 * BusinessRulesContasReceber. Those rules query the shared InfraController and the client sheet
 * held in DadosConverter. Inside the rules, the client unit found by the client check feeds the
 * empresa check, and the parsed duplicata value feeds the paid-value check, so those steps must
 * keep their order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class ContasReceberExcelValidations
    {
        /// <summary>
        /// Resolves to InfraController.Instancia on every access, so all lookups in this class go
        /// through that one shared instance and its current IdMigracao.
        /// </summary>
        static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Extension on DataRow. countLine is the row number written into each inconsistency, while
        /// countLineTotal appears only in the business-rule error message. unidade is the unit
        /// being migrated, and permiteAtualizacao decides whether an existing duplicata counts as
        /// an error.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateContasReceberExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            List<InconsistenciaExcel> validacao = new List<InconsistenciaExcel>();
            try
            {
                // Each column is read as a string with an empty default and checked against the
                // database field named in the fifth argument. Calls that add the extra true, false
                // arguments use non-default SchemaValidation options; here they cover the legacy
                // code and all payment, bank, note and centre columns.
                validacao.AddRange(GenericValidations.SchemaValidation(drw["COD_DUPLICATA_LEGADO"].DefaultString(""), sprTable, "COD_DUPLICATA_LEGADO", dbTable, "CodDuplicataLegado", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(""), sprTable, "COD_PESSOA_LEGADO", dbTable, "Cliente", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["EMPRESA"].DefaultString(""), sprTable, "EMPRESA", dbTable, "Empresa", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["DATA_EMISSAO"].DefaultString(""), sprTable, "DATA_EMISSAO", dbTable, "DataEmissão", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["NUMERO_DUPLICATA"].DefaultString(""), sprTable, "NUMERO_DUPLICATA", dbTable, "Número", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["PARCELA"].DefaultString(""), sprTable, "PARCELA", dbTable, "Letra", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["DATA_VENCIMENTO"].DefaultString(""), sprTable, "DATA_VENCIMENTO", dbTable, "Vencimento", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["VALOR_DUPLICATA"].DefaultString(""), sprTable, "VALOR_DUPLICATA", dbTable, "ValorDuplicata", countLine));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["VALOR_PAGO"].DefaultString(""), sprTable, "VALOR_PAGO", dbTable, "Debito", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["DATA_PAGAMENTO"].DefaultString(""), sprTable, "DATA_PAGAMENTO", dbTable, "DataPagamento", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["NOSSO_NUMERO"].DefaultString(""), sprTable, "NOSSO_NUMERO", dbTable, "NossoNumero", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["VENCIMENTO_ORIGINAL"].DefaultString(""), sprTable, "VENCIMENTO_ORIGINAL", dbTable, "VencimentoOriginal", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["CENTRO_RESULTADOS"].DefaultString(""), sprTable, "CENTRO_RESULTADOS", dbTable, "CentroResultados", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["OBSERVACOES"].DefaultString(""), sprTable, "OBSERVACOES", dbTable, "Observacoes", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["FORMA_PAGAMENTO"].DefaultString(""), sprTable, "FORMA_PAGAMENTO", dbTable, "FormaPagamento", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["COD_BANCO"].DefaultString(""), sprTable, "COD_BANCO", dbTable, "CodBancoLegado", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["AGENCIA_BANCARIA"].DefaultString(""), sprTable, "AGENCIA_BANCARIA", dbTable, "AgenciaBancariaLegado", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["CONTA_BANCARIA"].DefaultString(""), sprTable, "CONTA_BANCARIA", dbTable, "ContaBancariaLegado", countLine, true, false));
                validacao.AddRange(GenericValidations.SchemaValidation(drw["CEDENTE_BANCARIO"].DefaultString(""), sprTable, "CEDENTE_BANCARIO", dbTable, "CedenteBancarioLegado", countLine, true, false));
                // Business rules run even when schema checks already failed, so one row can carry
                // both kinds of message for the same column.
                validacao.AddRange(BusinessRulesContasReceber(drw, sprTable, countLine, countLineTotal, unidade, permiteAtualizacao, dados));
                return validacao;
            }
            catch (Exception ex)
            {
                // Only ex.Message goes into the new exception, so the inner stack trace is lost.
                // Business-rule failures already carry the sheet and total line inside that
                // message.
                throw new Exception("Erro validação Contas Receber\r\n" + ex.Message);
            }


        }

        /// <summary>
        /// Applies the cross-field and database rules to one row and collects every failure rather
        /// than stopping at the first. Any exception is rethrown with the sheet name and
        /// countLineTotal.
        /// </summary>
        static List<InconsistenciaExcel> BusinessRulesContasReceber(DataRow drw, string sprTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            try
            {
                List<InconsistenciaExcel> regrasExcel = new List<InconsistenciaExcel>();


                // Stays 0 when the client column is empty or the client is not found. The
                // empresa-to-unit check further down is skipped while it is 0.
                long unidadeCliente = 0;
                var codCliLegado = drw["COD_PESSOA_LEGADO"].DefaultString("");
                // Maps the legacy client code to a Service client code. The codCliente == "" test
                // below treats an empty result as a client with no Service code.
                var codCliente = Controller.SelectCodCliente(codCliLegado, unidade, permiteAtualizacao, true).DefaultString("");
                // The parcel is left-padded to two characters before the lookup, so "1" becomes
                // "01" and "A" becomes "0A", while "12" is unchanged. The row counts as existing
                // when the count for that number, parcel, legacy client and migration id is above
                // zero.
                var existe = Controller.CountDuplicata(drw["NUMERO_DUPLICATA"].DefaultString(""), drw["PARCELA"].DefaultString("").PadLeft(2, '0'), drw["COD_PESSOA_LEGADO"].DefaultString(""), InfraController.IdMigracao.Item1, true).DefaultInt() > 0;

                DateTime.TryParse(drw["DATA_EMISSAO"].DefaultString(""), out DateTime dataEmissao);

                // With permiteAtualizacao set, an existing duplicata is accepted, presumably to be
                // updated.
                if (existe && !permiteAtualizacao)
                {
                    regrasExcel.Add(
                        new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "COD_PESSOA_LEGADO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Já existe uma duplicata com o mesmo Número e letra para o COD_PESSOA_LEGADO " + codCliLegado
                        });
                }

                // An empty legacy client code skips the client and unit checks entirely, which
                // leaves unidadeCliente at 0.
                if (drw["COD_PESSOA_LEGADO"].DefaultString("") != "")
                {
                    // Looks in the client sheet for a row whose CodCliente equals the legacy code
                    // from this row.
                    var clienteExcel = dados.Cliente.Find(x => x.CodCliente == codCliLegado);

                    // The client is reported missing only when it is absent from both the Service
                    // and the client sheet. Finding it in either one is enough to pass.
                    if (Controller.CountClientesGeneric("CodCliente = @CodCli", new { CodCli = codCliente }) == 0 && clienteExcel == null)
                    {
                        // Only the wording depends on the migration kind. Manual migrations
                        // mention the selected unit, and other migrations name the legacy system
                        // from IdMigracao.Item2.
                        if(InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                            regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Cliente " + codCliLegado + " não existe na base do Service ou não pretence a unidade selecionada!"
                            });
                        else
                            regrasExcel.Add(
                                new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    COLUNA = "COD_PESSOA_LEGADO",
                                    PLANILHA = sprTable,
                                    VALIDACAO = $"O Cliente legado: {codCliLegado} não está cadastrado no Service ou não teve origem no sistema legado {InfraController.IdMigracao.Item2}!"
                                });
                    }
                    else
                    {
                        // A client found only in the client sheet has no code yet and takes the
                        // unit being migrated; otherwise the unit is looked up by its code.
                        unidadeCliente = codCliente == "" ? unidade : Controller.SelectClienteUnidade(codCliente);

                        // A client with no unit is reported only when updates are allowed. Without
                        // permiteAtualizacao, a 0 unit passes silently and the empresa-unit check
                        // is skipped.
                        if (unidadeCliente == 0 && permiteAtualizacao)
                        {
                            regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Cliente: " + codCliLegado + " incosistente, não pertence a uma Unidade no Service!"
                            });
                        }

                    }
                }



                // An empty or non-integer EMPRESA skips both empresa checks here.
                if (int.TryParse(drw["EMPRESA"].DefaultString(""), out int empresa))
                {
                    // The first test checks whether the empresa exists at all. The else-if checks
                    // that it belongs to the client's unit, and only when that unit is known. A
                    // row therefore gets at most one empresa message.
                    if (Controller.CountEmpresa("CodEmpresa = @Cod", new { Cod = empresa }) == 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "EMPRESA",
                                PLANILHA = sprTable,
                                VALIDACAO = String.Format("Empresa: {0} não está cadastrada no Service!", empresa)
                            });
                    }
                    else if (unidadeCliente > 0 && Controller.CountEmpresa("Unidade = @Unidade AND CodEmpresa = @CodEmpresa", new { Unidade = unidadeCliente, CodEmpresa = empresa }) == 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "EMPRESA",
                                PLANILHA = sprTable,
                                VALIDACAO = String.Format("Empresa: {0} não pertence à Unidade {1} do Cliente {2}!", empresa, unidadeCliente, codCliente)
                            });
                    }
                }

                // Convert.ToInt64 serves only as a test and its result is discarded. Any
                // exception, such as a format error for "12.5" or "abc", or an overflow past the
                // long range, is reported as a non-integer number.
                if (drw["NUMERO_DUPLICATA"].DefaultString("") != "")
                {
                    try
                    {
                        Convert.ToInt64(drw["NUMERO_DUPLICATA"].DefaultString(""));
                    }
                    catch
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "NUMERO_DUPLICATA",
                                PLANILHA = sprTable,
                                VALIDACAO = "O Número da Duplicata deve conter apenas números inteiros!"
                            });
                    }
                }


                // An unparseable or empty value leaves valorDuplicata at 0, so it is reported by
                // the check below and later comparisons use 0.
                decimal.TryParse(drw["VALOR_DUPLICATA"].DefaultString(""), out decimal valorDuplicata);

                // Zero and negative values are reported, as the message says.
                if (valorDuplicata <= 0)
                {
                    regrasExcel.Add(
                        new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "VALOR_DUPLICATA",
                            PLANILHA = sprTable,
                            VALIDACAO = "O Valor da Duplicata não pode ser menor ou igual a 0 (zero)!"
                        });
                }

                // An empty or unparseable VALOR_PAGO skips both checks and leaves valorPago at 0
                // for the date check below.
                if (decimal.TryParse(drw["VALOR_PAGO"].DefaultString(""), out decimal valorPago))
                {
                    if (valorPago < 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "VALOR_PAGO",
                                PLANILHA = sprTable,
                                VALIDACAO = "O Valor Pago não pode ser menor que 0 (zero)!"
                            });
                    }

                    // For example, with a duplicata of 100 and a paid value of 100 but no payment
                    // date, the row is reported; a paid value of 50 is not. When VALOR_DUPLICATA
                    // failed to parse, valorDuplicata is 0, so any non-negative paid value
                    // requires a date.
                    if (valorPago >= valorDuplicata && String.IsNullOrEmpty(drw["DATA_PAGAMENTO"].DefaultString("")))
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "DATA_PAGAMENTO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Ao Informar o valor pago maior ou igual ao valor da duplicata é obrigatório informar a data de pagamento."
                            });
                    }
                }

                // valorPago is 0 here both when VALOR_PAGO holds 0 and when it was empty or
                // unparseable, because TryParse sets 0 on failure. Any parseable payment date then
                // triggers this message.
                if (DateTime.TryParse(drw["DATA_PAGAMENTO"].DefaultString(""), out DateTime dataPagamento))
                {
                    if (valorPago == 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "VALOR_PAGO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Foi informada a Data Pagamento porém o Valor Pago não foi preenchido!"
                            });
                    }
                }

                // A non-integer centre skips the check. An integer centre must match a sub-account
                // CodInterno.
                if (int.TryParse(drw["CENTRO_RESULTADOS"].DefaultString(""), out int centroResultados))
                {
                    if (drw["CENTRO_RESULTADOS"].DefaultString("") != "" && Controller.CountSubConta("CodInterno = @Cod", new { Cod = centroResultados }) == 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "CENTRO_RESULTADOS",
                                PLANILHA = sprTable,
                                VALIDACAO = String.Format("Centro de Resultados {0} não existe no Service. Informe um existente ou Vazio!", centroResultados)
                            });
                    }
                }

                

                // A non-integer payment form skips the check. An integer one must match an
                // existing CodFormaPagto.
                if (int.TryParse(drw["FORMA_PAGAMENTO"].DefaultString(""), out int formaPagamento))
                {
                    if (drw["FORMA_PAGAMENTO"].DefaultString("") != "" && Controller.CountFormaPagamento("CodFormaPagto = @Cod", new { Cod = formaPagamento }) == 0)
                    {
                        regrasExcel.Add(
                            new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "FORMA_PAGAMENTO",
                                PLANILHA = sprTable,
                                VALIDACAO = String.Format("Forma Pagamento {0} não existe no Service. Informe uma existente ou Vazio!", formaPagamento)
                            });
                    }
                }

                // An empty list means the row passed every business rule.
                return regrasExcel;
            }
            catch (Exception ex)
            {
                // Reports countLineTotal instead of countLine, so the line number in this message
                // can differ from the LINHA of the inconsistencies.
                throw new Exception(String.Format("Erro validar dados da Planilha {0} - Linha: {1}!\r\n{2}", sprTable, countLineTotal, ex.Message));
            }
        }
    }
}
