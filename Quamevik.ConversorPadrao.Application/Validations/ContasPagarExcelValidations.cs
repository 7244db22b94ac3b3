/*
 * Checks one accounts-payable spreadsheet row and returns every problem found as a list of
 * inconsistency entries instead of stopping at the first one. The public extension method first
 * runs a schema check for each expected column, then appends the results of the private
 * business-rule pass. The business rules look up suppliers, companies, payment forms and result
 * centres through the shared infrastructure controller singleton, and read the migration id from
 * it. Any exception is rethrown with a prefixed message, so callers get either the full list or a
 * single exception.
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
    /// <summary>
    /// Stateless extension class; the only thing shared between calls is the controller singleton
    /// reached through the property below.
    /// </summary>
    public static class ContasPagarExcelValidations
    {
        /// <summary>
        /// Re-reads the singleton on every access, so all lookups in this class go through the same
        /// controller instance.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Extension on DataRow; countLine is written into each entry, while countLineTotal only
        /// appears in the business-rule error message. The schema checks run before the business
        /// rules, and their entries come first in the returned list.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateContasPagarExcel(this DataRow drw, string sprTable,
            string dbTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao,
            DadosConverter dados)
        {
            // Accumulates entries from both passes; an empty list means the row raised no
            // inconsistency.
            var rules = new List<InconsistenciaExcel>();
            try
            {
                rules.AddRange(GenericValidations.SchemaValidation(drw["COD_DUPLICATA_LEGADO"].DefaultString(),
                    sprTable, "COD_DUPLICATA_LEGADO", dbTable, "CodDuplicataLegado", countLine, true, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(),
                    sprTable, "COD_PESSOA_LEGADO", dbTable, "Fornecedor", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["EMPRESA"].DefaultString(), sprTable, "EMPRESA",
                    dbTable, "Empresa", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["DATA_EMISSAO"].DefaultString(), sprTable,
                    "DATA_EMISSAO", dbTable, "DataEmissão", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["NUMERO_DUPLICATA"].DefaultString(), sprTable,
                    "NUMERO_DUPLICATA", dbTable, "Número", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["PARCELA"].DefaultString(), sprTable, "PARCELA",
                    dbTable, "Letra", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["DATA_VENCIMENTO"].DefaultString(), sprTable,
                    "DATA_VENCIMENTO", dbTable, "Vencimento", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["VENCIMENTO_ORIGINAL"].DefaultString(), sprTable,
                    "VENCIMENTO_ORIGINAL", dbTable, "VencimentoOriginal", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["VALOR_DUPLICATA"].DefaultString(), sprTable,
                    "VALOR_DUPLICATA", dbTable, "ValorDuplicata", countLine, false, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["VALOR_PAGO"].DefaultString(), sprTable,
                    "VALOR_PAGO", dbTable, "Debito", countLine, true, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["DATA_PAGAMENTO"].DefaultString(), sprTable,
                    "DATA_PAGAMENTO", dbTable, "DataPagamento", countLine, true, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["OBSERVACOES"].DefaultString(), sprTable,
                    "OBSERVACOES", dbTable, "Observações", countLine, true, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["FORMA_PAGAMENTO"].DefaultString(), sprTable,
                    "FORMA_PAGAMENTO", dbTable, "FormaPagamento", countLine, true, false));
                rules.AddRange(GenericValidations.SchemaValidation(drw["CENTRO_RESULTADOS"].DefaultString(), sprTable,
                    "CENTRO_RESULTADOS", dbTable, "CentroResultados", countLine, true, false));

                // Business rules run even when schema checks already reported problems, so one bad
                // cell can yield entries from both passes.
                rules.AddRange(BusinessRulesContasPagar(drw, sprTable, countLine, countLineTotal, unidade,
                    permiteAtualizacao, dados));

                return rules;
            }
            catch (Exception e)
            {
                // Only the inner message is carried over, appended after the prefix; the new
                // exception is created without an inner exception.
                throw new Exception("Erro validação Contas Pagar\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Cross-checks the row against the database and against the supplier sheet data in dados.
        /// Each rule adds at most one entry for its column.
        /// </summary>
        private static List<InconsistenciaExcel> BusinessRulesContasPagar(DataRow drw, string sprTable, int countLine,
            int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            try
            {
                var rules = new List<InconsistenciaExcel>();

                // Stays 0 unless the supplier is found in the database or the sheet; at 0 the
                // company-to-unit check further down is skipped.
                var unidadeCodPessoa = 0L;

                var codPessoaLegado = drw["COD_PESSOA_LEGADO"].DefaultString();
                // Resolves the legacy person code to a client code; the supplier and company
                // checks below rely on whether this comes back empty.
                var codCliLegado = Controller.SelectCodCliente(codPessoaLegado, unidade, permiteAtualizacao, true).DefaultString();

                // The installment is left-padded to two characters before the lookup, e.g. "3"
                // becomes "03" while "12" and "123" stay as they are.
                var existeRegistro = Controller
                        .CountDuplicata(drw["NUMERO_DUPLICATA"].DefaultString(),
                        drw["PARCELA"].DefaultString().PadLeft(2, '0'), drw["COD_PESSOA_LEGADO"].DefaultString(),
                        InfraController.IdMigracao.Item1, false).DefaultInt() > 0;

                // With updates off, the first count is replaced, so only duplicates that are not
                // legacy records decide the error below.
                if (!permiteAtualizacao)
                    existeRegistro = Controller
                            .CountDuplicataNaoLegadas(drw["NUMERO_DUPLICATA"].DefaultString(),
                            drw["PARCELA"].DefaultString().PadLeft(2, '0'), drw["COD_PESSOA_LEGADO"].DefaultString(),
                               InfraController.IdMigracao.Item1, false).DefaultInt() > 0;

                DateTime.TryParse(drw["DATA_EMISSAO"].DefaultString(), out var dataEmissao);

                // A matching number and installment is an error only when updates are not
                // permitted; with updates allowed, the row is accepted.
                if (existeRegistro && !permiteAtualizacao)
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "COD_PESSOA_LEGADO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Já existe uma duplicata com o mesmo Número e letra para o COD_PESSOA_LEGADO " + codPessoaLegado
                    });

                // A blank supplier code gets no existence check here.
                if (drw["COD_PESSOA_LEGADO"].DefaultString() != "")
                {
                    // The sheet is searched by the raw legacy code, while the database query below
                    // uses the resolved client code.
                    var cliServ = dados.Cliente.Find(x => x.CodCliente == codPessoaLegado);

                    // The supplier is reported only when it is missing from both the database and
                    // the sheet data.
                    if (Controller.CountClientesGeneric("CodCliente = @CodCli", new {CodCli = codCliLegado }) == 0 && cliServ == null)
                    {
                        // Manual migrations get a short message; other migration types name the
                        // source system taken from the migration id.
                        if(InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                            rules.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Fornecedor " + codPessoaLegado + " não existe na base do Service!"
                            });
                        else
                            rules.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "O fornecedor legado: " + codPessoaLegado + " não está cadastrado no Service, não teve origem no sistema legado " +
                                InfraController.IdMigracao.Item2 + " ou não está informado na planilha CADASTRO_PESSOAS!"
                            });
                    }
                    else
                    {
                        // A supplier found only in the sheet has no resolved code yet and takes
                        // the unit being migrated; otherwise the unit is looked up by its code.
                        unidadeCodPessoa = codCliLegado == "" ? unidade : Controller.SelectClienteUnidade(codCliLegado);
                        // A supplier with no unit is reported only when updates are permitted.
                        if (unidadeCodPessoa == 0 && permiteAtualizacao)
                            rules.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Fornecedor: " + codPessoaLegado + " está inconsistente, não pertence a uma Unidade no Service!"
                            });
                    }
                }

                // Company checks need a resolved client code and an integer EMPRESA; a blank or
                // non-numeric company is not reported here.
                if (!string.IsNullOrEmpty(codCliLegado) && int.TryParse(drw["EMPRESA"].DefaultString(), out var codEmpresa))
                {
                    // Checks that the company exists at all, then that it belongs to the
                    // supplier's unit. For example, a supplier in unit 5 with company 10
                    // registered only under unit 7 gets the second message.
                    if (Controller.CountEmpresa("CodEmpresa = @CodEmpresa", new { CodEmpresa = codEmpresa }) == 0)
                        rules.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "EMPRESA",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Empresa: {codEmpresa} não está cadastrada no Service!"
                        });
                    else if (unidadeCodPessoa > 0 && Controller.CountEmpresa("Unidade = @Unidade AND CodEmpresa = @Empresa",
                                 new { Unidade = unidadeCodPessoa, Empresa = codEmpresa }) == 0)
                        rules.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "EMPRESA",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Empresa: {codEmpresa} não pertence à Unidade {unidadeCodPessoa} do Cliente {codCliLegado}!"
                        });
                }

                // A blank number is skipped here.
                if (drw["NUMERO_DUPLICATA"].DefaultString() != "")
                {
                    try
                    {
                        // Parsing throws for values such as "12A" or "12.5", and for integers too
                        // large for a long; any such failure adds a single entry.
                        Convert.ToInt64(drw["NUMERO_DUPLICATA"].DefaultString());
                    }
                    catch
                    {
                        rules.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "NUMERO_DUPLICATA",
                            PLANILHA = sprTable,
                            VALIDACAO = "O Número da Duplicata deve conter apenas números inteiros!"
                        });
                    }
                }

                // An unparsable amount adds no entry here. Only a value that parses and is zero or
                // below is reported.
                if (decimal.TryParse(drw["VALOR_DUPLICATA"].DefaultString(), out var valorDuplicata) &&
                    valorDuplicata <= 0)
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "VALOR_DUPLICATA",
                        PLANILHA = sprTable,
                        VALIDACAO = "O Valor da Duplicata não pode ser menor ou igual a 0 (zero)!"
                    });

                // Zero passes this check; only a parsed negative value is reported.
                if (decimal.TryParse(drw["VALOR_PAGO"].DefaultString(), out var valorPago) &&
                    valorPago < 0)
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "VALOR_PAGO",
                        PLANILHA = sprTable,
                        VALIDACAO = "O Valor Pago não pode ser menor que 0 (zero)!"
                    });


                // When VALOR_PAGO did not parse, valorPago keeps its default of 0. So a payment
                // date with a blank paid amount falls into the zero branch.
                if (DateTime.TryParse(drw["DATA_PAGAMENTO"].DefaultString(), out var dataPagamento))
                {
                    // A date with a paid value of 0, whether typed or left blank, is reported
                    // against VALOR_PAGO.
                    if (valorPago == 0)
                        rules.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "VALOR_PAGO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Foi informada a Data Pagamento porém o Valor Pago não foi preenchido!"
                        });
                }
                else if (valorPago > 0)
                {
                    // A positive paid value with a missing or unparsable date is reported against
                    // DATA_PAGAMENTO. A negative value with no date matches neither branch and
                    // only gets the negative-value entry above.
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "DATA_PAGAMENTO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Ao informar Valor Pago é obrigatório informar a Data de Pagamento!"
                    });
                }



                // Only integer codes are looked up; a blank or non-numeric value such as "abc"
                // adds no entry here.
                if (int.TryParse(drw["FORMA_PAGAMENTO"].DefaultString(), out var formaPagto) &&
                    drw["FORMA_PAGAMENTO"].DefaultString() != "" &&
                    Controller.CountFormaPagamento("CodFormaPagto = @Cod", new { Cod = formaPagto }) == 0)
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "FORMA_PAGAMENTO",
                        PLANILHA = sprTable,
                        VALIDACAO = string.Format("Forma Pagamento {0} não existe no Service. Informe uma existente ou Vazio!",
                            formaPagto)
                    });

                // Same pattern as the payment form: only an integer code is checked against the
                // sub-account internal codes.
                if (int.TryParse(drw["CENTRO_RESULTADOS"].DefaultString(), out var codCentro) &&
                    drw["CENTRO_RESULTADOS"].DefaultString() != "" &&
                    Controller.CountSubConta("CodInterno = @Cod", new { Cod = codCentro }) == 0)
                    rules.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "CENTRO_RESULTADOS",
                        PLANILHA = sprTable,
                        VALIDACAO = string.Format("Centro de Resultados {0} não existe no Service. Informe um existente ou Vazio!",
                            codCentro)
                    });

                // Entries appear in rule order, which is the order the checks run above.
                return rules;
            }
            catch (Exception e)
            {
                // The message uses countLineTotal, not the per-sheet countLine stored in the
                // entries.
                throw new Exception(
                    $"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{e.Message}");
            }
        }
    }
}
