/*
 * Checks one spreadsheet row of person/client data and returns every problem found as an
 * InconsistenciaExcel entry, each carrying the line, column, sheet and message.
 * ValidatePessoasExcel first runs a per-column schema check for each mapped column and then hands
 * the row to BusinessRuleClientes for cross-field and lookup rules. The lookups go through the
 * shared InfraController instance: registered UFs, existing client codes, payment forms and client
 * units. The whole sheet's DataTable is passed in alongside the row, so duplicate legacy codes and
 * master clients can be found among the other rows. Failures are rethrown as new exceptions that
 * add context to the original message.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    /// <summary>
    /// Static class, so its public method can be called as an extension on a DataRow.
    /// </summary>
    public static class ClientesExcelValidations
    {
        /// <summary>
        /// Every use reads InfraController.Instancia again. Both methods reach their
        /// database-backed lookups through this one property.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Returns every inconsistency found in drw, and an empty list when nothing is wrong. dt
        /// must be the table of the whole sheet, including drw itself, because the duplicate and
        /// master-client rules count matches in it. countLine goes into each entry's LINHA.
        /// countLineTotal is used only in the business-rule error message. unidade and
        /// permiteAtualizacao are passed through unchanged to the business rules.
        /// </summary>
        public static List<InconsistenciaExcel> ValidatePessoasExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, DataTable dt, long unidade, bool permiteAtualizacao)
        {
            // One list collects the results of both the schema checks and the business rules.
            // Entries appear in the order the checks run.
            List<InconsistenciaExcel> resultsValidation = new List<InconsistenciaExcel>();
            
            // A failure in any check, including reading a column name the row's table lacks, ends
            // the whole row. Only the original message text is kept: it becomes part of a new
            // Exception and is not attached as an inner exception.
            try
            {
                 // Each call pairs a spreadsheet column with a field name in dbTable and passes
                 // the cell as a string, with "" as the default. This call and the ones for
                 // TIPO_CADASTRO, NOME_RAZAO and ENDERECO_MONITORAMENTO pass false as the first
                 // flag. Every other column passes true.
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(""), sprTable, "COD_PESSOA_LEGADO", dbTable, "CodClienteLegado", countLine, false, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["COD_EMPRESA_FATURAMENTO_LOTE"].DefaultString(""), sprTable, "COD_EMPRESA_FATURAMENTO_LOTE", dbTable, "Empresa", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["TIPO_CADASTRO"].DefaultString(""), sprTable, "TIPO_CADASTRO", dbTable, "Tipo", countLine, false, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["NOME_RAZAO"].DefaultString(""), sprTable, "NOME_RAZAO", dbTable, "Nome", countLine, false, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["NOME_FANTASIA"].DefaultString(""), sprTable, "NOME_FANTASIA", dbTable, "Fantasia", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CNPJ_CPF"].DefaultString(""), sprTable, "CNPJ_CPF", dbTable, "CGCCPF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["INSCRICAO_ESTADUAL"].DefaultString(""), sprTable, "INSCRICAO_ESTADUAL", dbTable, "InscriçãoEstadual", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["INSCRICAO_MUNICIPAL"].DefaultString(""), sprTable, "INSCRICAO_MUNICIPAL", dbTable, "InscriçãoMunicipal", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["RG"].DefaultString(""), sprTable, "RG", dbTable, "RG", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "ENDERECO_MONITORAMENTO", dbTable, "Endereço", countLine, false, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["NUM_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "NUM_ENDERECO_MONITORAMENTO", dbTable, "NumCasa", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["BAIRRO_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "BAIRRO_ENDERECO_MONITORAMENTO", dbTable, "Bairro", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CIDADE_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "CIDADE_ENDERECO_MONITORAMENTO", dbTable, "Cidade", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["UF_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "UF_ENDERECO_MONITORAMENTO", dbTable, "Estado", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CEP_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "CEP_ENDERECO_MONITORAMENTO", dbTable, "CEP", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["REFERENCIA_ENDERECO_MONITORAMENTO"].DefaultString(""), sprTable, "REFERENCIA_ENDERECO_MONITORAMENTO", dbTable, "ComplEndereço", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["ENDERECO_COBRANCA"].DefaultString(""), sprTable, "ENDERECO_COBRANCA", dbTable, "EndereçoCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["NUM_CASA_COBRANCA"].DefaultString(""), sprTable, "NUM_CASA_COBRANCA", dbTable, "NumCasaCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["BAIRRO_COBRANCA"].DefaultString(""), sprTable, "BAIRRO_COBRANCA", dbTable, "BairroCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CIDADE_COBRANCA"].DefaultString(""), sprTable, "CIDADE_COBRANCA", dbTable, "Praça", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["UF_COBRANCA"].DefaultString(""), sprTable, "UF_COBRANCA", dbTable, "EstadoCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CEP_COBRANCA"].DefaultString(""), sprTable, "CEP_COBRANCA", dbTable, "CepCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["REFERENCIA_END_COBRANCA"].DefaultString(""), sprTable, "REFERENCIA_END_COBRANCA", dbTable, "ComplementoEndCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["ENDERECO_NOTA"].DefaultString(""), sprTable, "ENDERECO_NOTA", dbTable, "EndereçoNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["NUM_ENDERECO_NOTA"].DefaultString(""), sprTable, "NUM_ENDERECO_NOTA", dbTable, "NumCasaNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["BAIRRO_ENDERECO_NOTA"].DefaultString(""), sprTable, "BAIRRO_ENDERECO_NOTA", dbTable, "BairroNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CIDADE_ENDERECO_NOTA"].DefaultString(""), sprTable, "CIDADE_ENDERECO_NOTA", dbTable, "CidadeNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["UF_ENDERECO_NOTA"].DefaultString(""), sprTable, "UF_ENDERECO_NOTA", dbTable, "EstadoNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FATURA_EM_LOTE"].DefaultString(""), sprTable, "FATURA_EM_LOTE", dbTable, "FaturaLote", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CEP_ENDERECO_NOTA"].DefaultString(""), sprTable, "CEP_ENDERECO_NOTA", dbTable, "CepNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["REFERENCIA_END_NOTA"].DefaultString(""), sprTable, "REFERENCIA_END_NOTA", dbTable, "ComplementoNF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FONE_1"].DefaultString(""), sprTable, "FONE_1", dbTable, "Fone1", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FONE_2"].DefaultString(""), sprTable, "FONE_2", dbTable, "Fone2", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CELULAR"].DefaultString(""), sprTable, "CELULAR", dbTable, "Celular", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FAX"].DefaultString(""), sprTable, "FAX", dbTable, "Fax", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FONE_COBRANCA"].DefaultString(""), sprTable, "FONE_COBRANCA", dbTable, "TelefoneCobrança", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["EMAIL"].DefaultString(""), sprTable, "EMAIL", dbTable, "Email", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["EMAIL_NOTA_FISCAL"].DefaultString(""), sprTable, "EMAIL_NOTA_FISCAL", dbTable, "EmailNotaDigital", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["EMAIL_COBRANCA"].DefaultString(""), sprTable, "EMAIL_COBRANCA", dbTable, "EmailCobrança", countLine, true, false));
                 // ATIVIDADE is one of four columns that pass true as the last flag. The others
                 // are TIPO_FATURAMENTO, TIPO_INDICE_REAJUSTE and COD_SERVICO_PRESTADO.
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["ATIVIDADE"].DefaultString(""), sprTable, "ATIVIDADE", dbTable, "CodOcupação", countLine, true, true));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DATA_CADASTRO"].DefaultString(""), sprTable, "DATA_CADASTRO", dbTable, "DataCadastro", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["TIPO_FATURAMENTO"].DefaultString(""), sprTable, "TIPO_FATURAMENTO", dbTable, "TipoFaturamento", countLine, true, true));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["MODALIDADE"].DefaultString(""), sprTable, "MODALIDADE", dbTable, "Modalidade", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DIA_VENCIMENTO"].DefaultString(""), sprTable, "DIA_VENCIMENTO", dbTable, "DiaVencimento", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DATA_INICIO_MONITORAMENTO"].DefaultString(""), sprTable, "DATA_INICIO_MONITORAMENTO", dbTable, "PrimeiroFaturamento", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["FORMA_PAGAMENTO"].DefaultString(""), sprTable, "FORMA_PAGAMENTO", dbTable, "FormaPagamento", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CONTA_BANCARIA"].DefaultString(""), sprTable, "CONTA_BANCARIA", dbTable, "ContaBancariaLegado", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["AGENCIA_BANCARIA"].DefaultString(""), sprTable, "AGENCIA_BANCARIA", dbTable, "AgenciaBancariaLegado", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CEDENTE_BANCARIO"].DefaultString(""), sprTable, "CEDENTE_BANCARIO", dbTable, "CedenteBancarioLegado", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_ISS"].DefaultString(""), sprTable, "DEDUZ_ISS", dbTable, "DISS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_ISS"].DefaultString(""), sprTable, "PERCENTUAL_ISS", dbTable, "ISS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_IRRF"].DefaultString(""), sprTable, "DEDUZ_IRRF", dbTable, "DIRPF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_IRRF"].DefaultString(""), sprTable, "PERCENTUAL_IRRF", dbTable, "IRPF", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_INSS"].DefaultString(""), sprTable, "DEDUZ_INSS", dbTable, "DINSS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_INSS"].DefaultString(""), sprTable, "PERCENTUAL_INSS", dbTable, "INSS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_COFINS"].DefaultString(""), sprTable, "DEDUZ_COFINS", dbTable, "DCOFINS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_COFINS"].DefaultString(""), sprTable, "PERCENTUAL_COFINS", dbTable, "COFINS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_CSLL"].DefaultString(""), sprTable, "DEDUZ_CSLL", dbTable, "DCSLL", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_CSLL"].DefaultString(""), sprTable, "PERCENTUAL_CSLL", dbTable, "CSLL", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["DEDUZ_PIS"].DefaultString(""), sprTable, "DEDUZ_PIS", dbTable, "DPIS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["PERCENTUAL_PIS"].DefaultString(""), sprTable, "PERCENTUAL_PIS", dbTable, "PIS", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["OBSERVACOES"].DefaultString(""), sprTable, "OBSERVACOES", dbTable, "Observações", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["CLIENTE_MESTRE"].DefaultString(""), sprTable, "CLIENTE_MESTRE", dbTable, "ClienteMestre", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["MES_REAJUSTE"].DefaultString(""), sprTable, "MES_REAJUSTE", dbTable, "MêsReajuste", countLine, true, false));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["TIPO_INDICE_REAJUSTE"].DefaultString(""), sprTable, "TIPO_INDICE_REAJUSTE", dbTable, "TipoÍndice", countLine, true, true));
                 resultsValidation.AddRange(GenericValidations.SchemaValidation(drw["COD_SERVICO_PRESTADO"].DefaultString(""), sprTable, "COD_SERVICO_PRESTADO", dbTable, "CodTipoServiço", countLine, true, true));

                // Business rules run even when the schema checks already reported problems, so one
                // cell can produce entries from both stages.
                resultsValidation.AddRange(BusinessRuleClientes(drw, sprTable, countLine, countLineTotal, dt, unidade, permiteAtualizacao));
                return resultsValidation;
            }
            catch(Exception ex) { throw new Exception("Erro validação Pessoas!\r\n" + ex.Message); }
        }

        /// <summary>
        /// Applies rules that look at more than one field, at other rows of the sheet or at stored
        /// data. It returns one entry per broken rule, so a single row can yield many entries.
        /// </summary>
        private static List<InconsistenciaExcel> 
            BusinessRuleClientes(DataRow drw, string sprTable, int countLine, int countLineTotal, DataTable dtCli, long unidade, bool permiteAtualizacao)
        {
            // The rethrown message names the sheet and uses countLineTotal. The entries built
            // below use countLine instead.
            try
            {
                List<InconsistenciaExcel> resultsValidation = new List<InconsistenciaExcel>();

                // TIPO_CADASTRO and MODALIDADE are uppercased, so "a" is accepted as "A". The
                // month, e-mail, date and legacy-code values are compared as read.
                string tipoCad = drw["TIPO_CADASTRO"].DefaultString("").ToUpper();
                string modali = drw["MODALIDADE"].DefaultString("").ToUpper();
                string mesReaj = drw["MES_REAJUSTE"].DefaultString("");
                string email = drw["EMAIL"].DefaultString("");
                string emailNF = drw["EMAIL_NOTA_FISCAL"].DefaultString("");
                string emailCob = drw["EMAIL_COBRANCA"].DefaultString("");
                string dtCadastro = drw["DATA_CADASTRO"].DefaultString("");
                string cliLegado = drw["COD_PESSOA_LEGADO"].DefaultString("");
                // The registered UF list is fetched on every call, meaning once per row, and
                // shared by the three UF checks further down.
                List<UFQueryResult> ufs = Controller.SelectUFCadastrados();

                // A non-empty code from SelectCodCliente means the legacy code already has a
                // stored record. That is reported only when updates are not allowed. With
                // permiteAtualizacao true, an existing record is accepted and no entry is added.
                string codCreated = Controller.SelectCodCliente(cliLegado, unidade, permiteAtualizacao, true);
                if (!string.IsNullOrEmpty(codCreated.DefaultString("")) && !permiteAtualizacao)
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "COD_PESSOA_LEGADO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Já existe um cadastro com o mesmo COD_PESSOA_LEGADO para o IdMigração " + InfraController.IdMigracao.Item2
                    });
                }
                // The Convert to string makes the match work whatever type the column was read as.
                // Single quotes are doubled so a code like O'BRIEN stays quamevik the filter
                // literal. The current row is in dtCli too, so a count of 1 is the row itself and
                // only more than 1 means a duplicate. Every copy of the code gets flagged, not
                // just the later ones.
                if (dtCli.Select($"Convert(COD_PESSOA_LEGADO, '{typeof(string)}') = '{cliLegado.Replace("'", "''")}'").Count() > 1)
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "COD_PESSOA_LEGADO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Existe mais de um Cliente com o Código: " + cliLegado + " na Planilha!"
                    });
                }
                // An empty TIPO_CADASTRO passes this rule, and any other value must be one of the
                // seven listed letters. Example: "b" becomes "B" and is rejected.
                if (!string.IsNullOrEmpty(tipoCad) && tipoCad != "A" && tipoCad != "C" && tipoCad != "F" && tipoCad != "T" && tipoCad != "U" && tipoCad != "V" && tipoCad != "Z")
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "TIPO_CADASTRO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Tipo Cadastro: " + tipoCad + " é inválido! Permitido: A, C, F, T, U, V ou Z."
                    });
                }
                // Each of the three e-mail columns is checked on its own and only when non-empty.
                // They share one message and are told apart by COLUNA.
                if (email != "" && !Generic.IsEmailValid(email))
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "EMAIL",
                        PLANILHA = sprTable,
                        VALIDACAO = "E-mail inválido!"
                    });
                }
                if (emailNF != "" && !Generic.IsEmailValid(emailNF))
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "EMAIL_NOTA_FISCAL",
                        PLANILHA = sprTable,
                        VALIDACAO = "E-mail inválido!"
                    });
                }
                if (emailCob != "" && !Generic.IsEmailValid(emailCob))
                {
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "EMAIL_COBRANCA",
                        PLANILHA = sprTable,
                        VALIDACAO = "E-mail inválido!"
                    });
                }

                // The lot-billing rules in this block apply only when FATURA_EM_LOTE converts to
                // true, with "NÃO" as the default cell text. When the flag is off, MODALIDADE,
                // FORMA_PAGAMENTO, MES_REAJUSTE and the required-field checks below are skipped
                // entirely.
                if (Generic.SimNaoToBoolean(drw["FATURA_EM_LOTE"].DefaultString("NÃO")))
                {
                    // An empty modality is allowed here. Any other value must be V, L or R after
                    // uppercasing.
                    if (modali != "" && modali != "V" && modali != "L" && modali != "R")
                    {
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "MODALIDADE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Modalidade: " + modali + " é inválida! Permitido: V, L, R ou Vazio."
                        });
                    }
                    // Only an integer FORMA_PAGAMENTO is looked up. An empty or non-numeric value
                    // produces no entry from this rule. Example: "7" with no stored payment form 7
                    // is flagged.
                    if (int.TryParse(drw["FORMA_PAGAMENTO"].DefaultString(""), out int resFormaPag))
                    {
                        // The code is sent as the @Cod parameter rather than placed in the filter
                        // text.
                        if (Controller.CountFormaPagamento("CodFormaPagto = @Cod", new { Cod = resFormaPag }) == 0)
                            resultsValidation.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "FORMA_PAGAMENTO",
                                PLANILHA = sprTable,
                                VALIDACAO = $"Forma Pgto: {resFormaPag} não cadastrada! Informe uma existente ou deixe Vazio."
                            });
                    }
                    // A non-integer month is skipped without an entry. An integer outside 1–12,
                    // such as 0 or 13, is flagged.
                    if (int.TryParse(mesReaj, out int resMesReaj))
                    {
                        if (resMesReaj < 1 || resMesReaj > 12)
                            resultsValidation.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "MES_REAJUSTE",
                                PLANILHA = sprTable,
                                VALIDACAO = "Mês Reajuste inválido! Permitido: Números Inteiros entre 1 e 12, ou Vazio."
                            });
                    }
                    
                    // The cell is read as a long with 0 as the default, so a company code of 0 is
                    // reported the same way as a missing one.
                    if(drw["COD_EMPRESA_FATURAMENTO_LOTE"].DefaultLong(0) == 0)
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "COD_EMPRESA_FATURAMENTO_LOTE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Empresa Faturamento: Quando faturamento em lote ativo, o campo COD_EMPRESA_FATURAMENTO_LOTE precisa ser preenchido!"
                        });
                    // TIPO_FATURAMENTO only needs to be non-empty here. Its content is not checked
                    // by this rule.
                    if (string.IsNullOrEmpty(drw["TIPO_FATURAMENTO"].DefaultString("")))
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "TIPO_FATURAMENTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Tipo Faturamento: Quando faturamento em lote ativo, o campo TIPO_FATURAMENTO precisa ser preenchido!"
                        });
                    // Only 0 is rejected here. No day range is enforced by this rule, so a value
                    // such as 45 passes it.
                    if (drw["DIA_VENCIMENTO"].DefaultLong(0) == 0)
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "DIA_VENCIMENTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Dia Vencimento: Quando faturamento em lote ativo, o campo DIA_VENCIMENTO precisa ser preenchido!"
                        });
                    // DateTime.TryParse uses the current culture, so whether a text like
                    // "03/04/2024" is read as day/month or month/day depends on the machine's
                    // settings. The parsed value itself is not used.
                    if (!DateTime.TryParse(drw["DATA_INICIO_MONITORAMENTO"].DefaultString(""), out DateTime resDataInicioMon))
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "DATA_INICIO_MONITORAMENTO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Data Inicio Monitoramento: Quando faturamento em lote ativo, o campo DATA_INICIO_MONITORAMENTO precisa ser uma data válida!"
                        });
                }

                // The three UF checks run whether or not lot billing is on. Each checks its own
                // column against the list loaded once above.
                if (!Generic.IsUfValid(drw["UF_ENDERECO_MONITORAMENTO"].DefaultString(""), ufs, true))
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "UF_ENDERECO_MONITORAMENTO",
                        PLANILHA = sprTable,
                        VALIDACAO = "UF Inválido, esperado MG, SP, RJ... etc."
                    });
                if (!Generic.IsUfValid(drw["UF_COBRANCA"].DefaultString(""), ufs, true))
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "UF_COBRANCA",
                        PLANILHA = sprTable,
                        VALIDACAO = "UF Inválido, esperado MG, SP, RJ... etc."
                    });
                if (!Generic.IsUfValid(drw["UF_ENDERECO_NOTA"].DefaultString(""), ufs, true))
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "UF_ENDERECO_NOTA",
                        PLANILHA = sprTable,
                        VALIDACAO = "UF Inválido, esperado MG, SP, RJ... etc."
                    });

                // A master client is looked for in this order: another row of the sheet, then a
                // stored record found by SelectCodCliente, then a stored client whose CodCliente
                // equals the legacy value. The first match decides the unit that is compared.
                if (drw["CLIENTE_MESTRE"].DefaultString("") != "")
                {
                    var clienteMestre = false;
                    long unidadeMestre = 0;
                    string clienteMestreLegado = drw["CLIENTE_MESTRE"].DefaultString("");
                    // This lookup runs even when the sheet match below succeeds. Its result is
                    // used only by the second branch.
                    string clienteMestreNovo = Controller.SelectCodCliente(clienteMestreLegado, unidade, permiteAtualizacao, true);
                    // A master found in the sheet is assumed to share this row's unit, so the
                    // unit-mismatch entry cannot arise for it. If CLIENTE_MESTRE equals the row's
                    // own code, the row matches itself and is accepted.
                    if (dtCli.Select($"Convert(COD_PESSOA_LEGADO, '{typeof(string)}') = '{clienteMestreLegado.Replace("'", "''")}'").Count() > 0)
                    {
                        dtCli.Select($"Convert(COD_PESSOA_LEGADO, '{typeof(string)}') = '{clienteMestreLegado.Replace("'", "''")}'");
                        clienteMestre = true;
                        unidadeMestre = unidade;
                    }
                    else if (!string.IsNullOrEmpty(clienteMestreNovo))
                    {
                        clienteMestre = true;
                        // The unit is looked up by the code returned from SelectCodCliente, not by
                        // the legacy value.
                        unidadeMestre = Controller.SelectClienteUnidade(clienteMestreNovo.DefaultString(""));
                    }
                    else if (Controller.CountClientesGeneric("CodCliente = @CodCli", new { CodCli = clienteMestreLegado }) > 0)
                    {
                        clienteMestre = true;
                        // In this branch the legacy value is used directly as an existing
                        // CodCliente to fetch the unit.
                        unidadeMestre = Controller.SelectClienteUnidade(clienteMestreLegado);
                    }

                    // A master that is found but in another unit, and a master that is not found
                    // at all, get different messages. A master found in the same unit adds no
                    // entry.
                    if (clienteMestre && unidadeMestre != unidade)
                    {
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CLIENTE_MESTRE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Cliente Mestre não possui a mesma Unidade do Cliente!"
                        });
                    }
                    else if (!clienteMestre)
                    {
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "CLIENTE_MESTRE",
                            PLANILHA = sprTable,
                            VALIDACAO = "Cliente Mestre não encontrado na Planilha nem no Service!"
                        });
                    }
                }

                // PERSONALIZA_NOTA and TEXTO_NF are read only here and are not part of the schema
                // checks above. Their limits apply only when PERSONALIZA_NOTA converts to true,
                // with "Não" as the default text.
                if (Generic.SimNaoToBoolean(drw["PERSONALIZA_NOTA"].DefaultString("Não")))
                {
                    // The limit counts parts split on ';', not semicolons, and empty parts count
                    // too. Example: "a;b;c;d;e;f;g;h;i;j;k" has 11 parts and is flagged, while
                    // exactly 10 parts passes.
                    if(drw["TEXTO_NF"].ToString().Split(';').Count() > 10)
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "TEXTO_NF",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não é permitido mais de 10 campos para TextoNF."
                        });
                    // This length check is separate from the part count, so one TEXTO_NF value can
                    // produce both entries.
                    if (drw["TEXTO_NF"].ToString().Length > 200)
                        resultsValidation.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "TEXTO_NF",
                            PLANILHA = sprTable,
                            VALIDACAO = "Não é permitido mais de 200 caracteres."
                        });
                }

                // This limit applies to every row regardless of any flag. It is measured on the
                // cell's ToString() text, so "123456" (6 characters) is flagged and an empty cell
                // passes.
                if (drw["COD_SERVICO_PRESTADO"].ToString().Length > 5)
                    resultsValidation.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "COD_SERVICO_PRESTADO",
                        PLANILHA = sprTable,
                        VALIDACAO = "Não é permitido mais de 5 caracteres."
                    });

                // The list may be empty when the row breaks no business rule.
                return resultsValidation;
            }
            catch (Exception ex) { throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{ex.Message}"); }
        }
    }
}
