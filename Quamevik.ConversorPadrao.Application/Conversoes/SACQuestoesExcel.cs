/*
 * Turns one spreadsheet row into an SAC question for a unit. When ELIMINAR is yes, it only deletes
 * the matching existing questions and returns. Otherwise it removes a single existing question
 * with the same type, order and unit, then inserts the new one. For type "E" questions with an
 * order above 10, it also adds answer and suggestion columns to SACPesquisas.
 */
namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    using System;
    using System.Collections.Generic;

    using Controllers.Infra;

    using Domain.Dtos;
    using Domain.Enums;
    using Domain.Models;
    using Domain.Models.Excel;

    using Shared;

    using static Quamevik.ConversorPadrao.Shared.Generic;

    /// <summary>
    ///     Classe responsável por conversões de perguntas SAC.
    /// </summary>
    public class SACQuestoesExcel
    {
        #region Propriedades

        /// <summary>
        ///     Controller para dados de infraestrutura.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        #endregion Propriedades

        #region Métodos

        /// <summary>
        ///     Método responsável por converter perguntas SAC.
        /// </summary>
        /// <param name="drw">Dados das perguntas</param>
        /// <param name="sprTableName">Nome da planilha</param>
        /// <param name="sprTableLine">Linha da planilha</param>
        /// <returns>Retorna a mensagem de conversão</returns>
        public static string ConvertSACQuestoes(PerguntaSacExcel drw, string sprTableName, int sprTableLine,
            long unidade)
        {
            // SIM_OU_NAO and ELIMINAR fall back to "Não" through DefaultString before
            // SimNaoToBoolean converts them.
            try
            {
                // Coleta de informações.
                var sacQuestao = new SACQuestoes
                {
                    Convertido = true,
                    TipoAvaliacao = drw.TIPO_AVALIACAO,
                    Ordem = drw.ORDEM_PERGUNTA.DefaultInt(),
                    Questao = drw.QUESTAO.DefaultString(),
                    TPSimNao = SimNaoToBoolean(drw.SIM_OU_NAO.DefaultString("Não")),
                    Unidade = unidade,
                    Eliminar = SimNaoToBoolean(drw.ELIMINAR.DefaultString("Não")),
                    CodMigracao = InfraController.IdMigracao.Item1
                };

                // Both branches share the filter text and code list; each fills them in with its
                // own criteria.
                string sWhereValidEx;
                List<string> lCodPerguntaSac;
                // The delete match includes the question text, and it accepts rows with the same
                // unit or with no unit. So questions not tied to any unit can also be removed.
                if (sacQuestao.Eliminar)
                {
                    // Remove as perguntas SAC do banco.
                    sWhereValidEx = "TipoAvaliação = @TipoAvaliacao AND Ordem = @Ordem AND Questão = @Questao AND " +
                                    "(Unidade = @Unidade OR Unidade IS NULL)";
                    lCodPerguntaSac = Controller.ValidaExistenciaPerguntaSac(sWhereValidEx,
                        new SelectValidaExistencia
                        {
                            TipoAvaliacao = sacQuestao.TipoAvaliacao,
                            Ordem = sacQuestao.Ordem,
                            Unidade = sacQuestao.Unidade,
                            Questao = sacQuestao.Questao
                        }).Codigos;
                    // A single match and several matches both end with every returned code
                    // deleted. With no match, nothing is deleted.
                    if (lCodPerguntaSac.Count == 1)
                        Controller.DeletaPerguntaSac(lCodPerguntaSac[0].DefaultInt());
                    else if (lCodPerguntaSac.Count > 1)
                        foreach (var cod in lCodPerguntaSac)
                            Controller.DeletaPerguntaSac(cod.DefaultInt());

                    // The delete path returns the same message as an insert, even though nothing
                    // is persisted.
                    return $"SAC Questão: {sacQuestao.Questao} - Tipo: {sacQuestao.TipoAvaliacao}";
                }

                // Persiste a pergunta SAC no banco.
                sWhereValidEx =
                    "TipoAvaliação = @TipoAvaliacao And Ordem = @Ordem And Unidade = @Unidade";
                // The replace match ignores the question text and requires the exact unit, so rows
                // with a null unit are not found here.
                lCodPerguntaSac = Controller.ValidaExistenciaPerguntaSac(sWhereValidEx,
                    new SelectValidaExistencia
                    {
                        TipoAvaliacao = sacQuestao.TipoAvaliacao,
                        Ordem = sacQuestao.Ordem,
                        Unidade = sacQuestao.Unidade
                    }).Codigos;
                // The old row is deleted only when exactly one matches. With two or more matches,
                // none is removed before the insert.
                if (lCodPerguntaSac.Count == 1) Controller.DeletaPerguntaSac(lCodPerguntaSac[0].DefaultInt());

                // This insert runs after the delete, so the new row takes the place of the single
                // matched question.
                Controller.PersistService(TabelasServiceEnum.SacQuestoes, sacQuestao);

                // Tratamento especial para a ordem das perguntas SAC maior que 10, visto que a
                // consulta da pesquisa busca colunas com padrões distintos de acordo com a ordem
                // das perguntas.
                if (sacQuestao.Ordem > 10 && sacQuestao.TipoAvaliacao.Equals("E"))
                {
                    // For example, Ordem 12 gives the columns "P12" and "SugestãoP12".
                    var column = string.Format("P{0}", sacQuestao.Ordem);
                    var columnSugestao = "Sugestão" + column;

                    // The answer column is INT and the suggestion column is NVARCHAR(200), both
                    // added to SACPesquisas.
                    Controller.AlterTableAddColumn("SACPesquisas", column, "INT");
                    Controller.AlterTableAddColumn("SACPesquisas", columnSugestao, "NVARCHAR(200)");
                }

                return $"SAC Questão: {sacQuestao.Questao} - Tipo: {sacQuestao.TipoAvaliacao}";
            }
            catch (Exception e)
            {
                // The error message carries the sheet name, the row number and the original
                // message, for example "Erro ao converter Plan1 Linha: 5!".
                throw new Exception(string.Format("Erro ao converter {0} Linha: {1}!\r\n{2}", sprTableName,
                    sprTableLine, e.Message));
            }
        }

        #endregion Métodos
    }
}
