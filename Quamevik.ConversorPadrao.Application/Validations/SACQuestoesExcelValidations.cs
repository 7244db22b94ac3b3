/*
 * Validates one row of the SAC questions sheet. Four columns go through
 * GenericValidations.SchemaValidation, then the business rule checks that the evaluation type is
 * one of five letters and caps the question order for three of those types. Problems come back as
 * InconsistenciaExcel entries, and exceptions are rethrown with the inner message appended.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    #region SAC_QUESTOES_EXCEL

    public static class SACQuestoesExcelValidations
    {
        public static List<InconsistenciaExcel> ValidateSACQuestoesExcel(this DataRow drw, string sprTable, string dbTable,
            int countLine, int countLineTotal, DataTable dt, long unidade)
        {
            List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

            try
            {
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["TIPO_AVALIACAO"].DefaultString(), sprTable, "TIPO_AVALIACAO", dbTable, "TipoAvaliação", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["ORDEM_PERGUNTA"].DefaultString(), sprTable, "ORDEM_PERGUNTA", dbTable, "Ordem", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["QUESTAO"].DefaultString(), sprTable, "QUESTAO", dbTable, "Questão", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["SIM_OU_NAO"].DefaultString(), sprTable, "SIM_OU_NAO?", dbTable, "TPSimNão", countLine));
                
                // Runs whatever the schema checks above reported, so a row can carry both schema
                // and business-rule entries.
                inconsistencias.AddRange(BusinessRuleSACQuestoes(drw, sprTable, countLine, countLineTotal, dt, unidade));

                return inconsistencias;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro validação SAC Questões!" + Environment.NewLine + ex.Message);
            }
        }

        private static List<InconsistenciaExcel> BusinessRuleSACQuestoes(DataRow drw, string sprTable, int countLine, int countLineTotal, DataTable dtCli, long unidade)
        {
            try
            {
                List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

                // Upper-casing makes the type check case-insensitive, so "r" is accepted as R.
                string TipoAvaliacao = drw["TIPO_AVALIACAO"].DefaultString().ToUpper();
                string OrdemPergunta = drw["ORDEM_PERGUNTA"].DefaultString().ToUpper();

                // An empty or missing type fails here as well, since "" matches none of the five
                // letters.
                if (TipoAvaliacao != "I" && TipoAvaliacao != "R" && TipoAvaliacao != "M" && TipoAvaliacao != "E" && TipoAvaliacao != "P")
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "TIPO_AVALIACAO", PLANILHA = sprTable, VALIDACAO = "Tipo deve ser I (Pós-Venda), R (Satisfação), M (Manutenção), E (OS Supervisor) ou P (Periódica)!" });
                }

                int ordemPosVenda;
                // Orders that are not integers skip the limit instead of failing it. For type I,
                // "7" is reported, but "7.0" or an empty order is not.
                if (TipoAvaliacao.Equals("I") && int.TryParse(OrdemPergunta, out ordemPosVenda) && ordemPosVenda > 6)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "ORDEM_PERGUNTA", PLANILHA = sprTable, VALIDACAO = "A tela de Pesquisa de Pós-Venda aceita somente 6 questões!" });
                }

                int ordemReclamacao;
                // R has the same limit of 6 as I.
                if (TipoAvaliacao.Equals("R") && int.TryParse(OrdemPergunta, out ordemReclamacao) && ordemReclamacao > 6)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "ORDEM_PERGUNTA", PLANILHA = sprTable, VALIDACAO = "A tela de Acompanhamento de Reclamação aceita somente 6 questões!" });
                }

                int ordemManutencao;
                // M allows up to 7. E and P have no upper limit in this method, and no order is
                // checked for being below 1.
                if (TipoAvaliacao.Equals("M") && int.TryParse(OrdemPergunta, out ordemManutencao) && ordemManutencao > 7)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "ORDEM_PERGUNTA", PLANILHA = sprTable, VALIDACAO = "A tela de Pesquisa de Manutenção aceita somente 7 questões!" });
                }

                return inconsistencias;
            }
            catch (Exception ex)
            {
                // countLineTotal is used only in this message.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!" + Environment.NewLine + ex.Message);
            }
        }
    }
    #endregion
}
