/*
 * Validates one row of the contacts sheet. Each of its twelve columns is checked against a
 * database column through GenericValidations.SchemaValidation, and then row-level rules check the
 * legacy person code and the e-mail. Schema entries come first in the returned list, followed by
 * business-rule entries. COD_PESSOA_LEGADO and NOME are forced to be required, while the other
 * columns are required only where the schema says so. Lookups use the shared InfraController
 * instance and the DadosConverter passed in, and any failure is rethrown with a contacts-specific
 * prefix.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class PessoasContatosExcelValidations
    {
        private static InfraController Controller { get { return InfraController.Instancia; } }

        /// <summary>
        /// countLine tags every entry, while countLineTotal appears only in the business-rule error
        /// message. The row must contain all twelve named columns, or the indexer throws and the
        /// catch wraps it.
        /// </summary>
        public static List<InconsistenciaExcel> ValidatePessoasContatosExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            var listInconsisExcel = new List<InconsistenciaExcel>();
            try
            {
                // The false argument is isNullable, which makes the code required. Because the
                // sheet column name contains COD_PESSOA, SchemaValidation treats it as text
                // whatever the type of CodCliente.
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(""), sprTable, "COD_PESSOA_LEGADO", dbTable, "CodCliente", countLine, false));
                // Required like the code; the remaining columns pass true and so fall back to the
                // schema nullability.
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["NOME"].DefaultString(""), sprTable, "NOME", dbTable, "Nome", countLine, false));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["FONE_1"].DefaultString(""), sprTable, "FONE_1", dbTable, "Fone1", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["FONE_2"].DefaultString(""), sprTable, "FONE_2", dbTable, "Fone2", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["CELULAR"].DefaultString(""), sprTable, "CELULAR", dbTable, "Celular", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["FAX"].DefaultString(""), sprTable, "FAX", dbTable, "Fax", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["EMAIL"].DefaultString(""), sprTable, "EMAIL", dbTable, "Email", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["SKYPE"].DefaultString(""), sprTable, "SKYPE", dbTable, "Skype", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["SETOR"].DefaultString(""), sprTable, "SETOR", dbTable, "Setor", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["FUNCAO"].DefaultString(""), sprTable, "FUNCAO", dbTable, "Função", countLine, true));
                // Checked against the schema type of Nascimento, so if that is date or datetime,
                // the parse and the 1900 to 2100 range apply.
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["NASCIMENTO"].DefaultString(""), sprTable, "NASCIMENTO", dbTable, "Nascimento", countLine, true));
                listInconsisExcel.AddRange(GenericValidations.SchemaValidation(drw["OBSERVACOES"].DefaultString(""), sprTable, "OBSERVACOES", dbTable, "Observações", countLine, true));

                // Runs even when schema entries were already found, so one column can be reported
                // twice, for example an e-mail that is both too long and malformed.
                listInconsisExcel.AddRange(BusinessRulePessoasContatos(drw, sprTable, countLine, countLineTotal, unidade, permiteAtualizacao, dados));

                return listInconsisExcel;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro validação Pessoas Contatos\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Returns entries for an unknown legacy code and a malformed e-mail; every other column is
        /// left to the schema checks.
        /// </summary>
        private static List<InconsistenciaExcel> BusinessRulePessoasContatos(DataRow drw, string sprTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            try
            {
                var listInconsisExcel = new List<InconsistenciaExcel>();
                var email = drw["EMAIL"].DefaultString("");

                if (drw["COD_PESSOA_LEGADO"].DefaultString("") != "")
                {
                    var cltCodcli = drw["COD_PESSOA_LEGADO"].DefaultString("");
                    // A code found in dados.Cliente passes even if the controller lookup below
                    // finds nothing.
                    var cltLegado = dados.Cliente.Find(x => x.CodCliente == cltCodcli);
                    // An entry is added only when the controller lookup returns null or empty and
                    // the in-memory list also has no match.
                    if (string.IsNullOrEmpty(Controller.SelectCodCliente(cltCodcli, unidade, permiteAtualizacao, true)) && cltLegado == null)
                    {
                        // Manual migrations get the short message. Other kinds name the source
                        // from IdMigracao.Item2 and point to the CADASTRO_PESSOAS sheet.
                        if (InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                        {
                            listInconsisExcel.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = "Cliente: " + cltCodcli + " não está cadastrado no Service!"
                            });
                        }
                        else
                        {
                            listInconsisExcel.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_PESSOA_LEGADO",
                                PLANILHA = sprTable,
                                VALIDACAO = cltCodcli + " não está cadastrado no Service, não teve origem no sistema legado " + InfraController.IdMigracao.Item2 + " ou não está informado na planilha CADASTRO_PESSOAS!"
                            });
                        }

                    }
                }

                // An empty e-mail is allowed here, since whether it is required comes only from
                // the schema check above.
                if (email != "" && !Generic.IsEmailValid(email))
                {
                    listInconsisExcel.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        COLUNA = "EMAIL",
                        PLANILHA = sprTable,
                        VALIDACAO = "E-mail inválido!"
                    });
                }

                return listInconsisExcel;
            }
            catch (Exception ex)
            {
                // Reports countLineTotal rather than countLine, so this message can show a
                // different line number from the entries themselves.
                throw new Exception(string.Format("Erro validar dados da Planilha {0} - Linha: {1}!\r\n{2}", sprTable, countLineTotal, ex.Message));
            }
        }
    }
}
