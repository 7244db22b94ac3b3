/*
 * Validates one row of the monthly services sheet. Seven columns pass through
 * GenericValidations.SchemaValidation. The business rules then check that the client resolves
 * either in the Service base or among the client rows of DadosExcel, and they bound the monthly
 * value, the quantity and the description length. Findings are collected as InconsistenciaExcel
 * entries, and exceptions are rethrown as a plain Exception carrying the inner message with added
 * context.
 */
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    #region SERVICOS_MENSAIS_EXCEL

    public static class ServicosMensaisExcelValidations
    {
        /// <summary>
        /// Reads InfraController.Instancia on each access; the class itself holds no state.
        /// </summary>
        static Controllers.Infra.InfraController Controller =>
            Controllers.Infra.InfraController.Instancia;

        public static List<InconsistenciaExcel> ValidateServicosMensaisExcel(this DataRow drw, string sprTable, string dbTable,
            int countLine, int countLineTotal, long unidade, DadosExcel dados, bool sobreposicaoDados)
        {
            List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

            try
            {
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(), sprTable, "COD_PESSOA_LEGADO", dbTable, "CodCliente", countLine));
                // DESCRICAO is schema-checked against CodServiço, and its length is capped
                // separately at 100 in the business rule.
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["DESCRICAO"].DefaultString(), sprTable, "DESCRICAO", dbTable, "CodServiço", countLine, false, true));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["VALOR_MENSAL"].DefaultString(), sprTable, "VALOR_MENSAL", dbTable, "ValorServiço", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["VALOR_DESCONTO"].DefaultString(), sprTable, "VALOR_DESCONTO", dbTable, "DescontoTotal", countLine, true));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["DATA_INICIO_SERVICO"].DefaultString(), sprTable, "DATA_INICIO_SERVICO", dbTable, "DataCadastro", countLine, true));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["QUANTIDADE"].DefaultString(), sprTable, "QUANTIDADE", dbTable, "Quantidade", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["OBSERVACOES"].DefaultString(), sprTable, "OBSERVACOES", dbTable, "Observações", countLine, true));

                // sobreposicaoDados is forwarded and ends up as the third argument of
                // SelectCodCliente.
                inconsistencias.AddRange(BusinessRuleServicoMensais(drw, sprTable, countLine, countLineTotal, unidade, dados, sobreposicaoDados));

                return inconsistencias;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro validação Serviços Mensais" + Environment.NewLine + ex.Message);
            }
        }

        private static List<InconsistenciaExcel> BusinessRuleServicoMensais(DataRow drw, string sprTable, int countLine, int countLineTotal, long unidade, DadosExcel dados, bool sobreposicaoDados)
        {
            try
            {
                List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

                // Trimmed, so a code made only of spaces counts as empty and skips the client
                // check.
                var codCliPla = drw["COD_PESSOA_LEGADO"].DefaultString().Trim();

                if (!string.IsNullOrEmpty(codCliPla))
                {
                    // codCliente falls back to the sheet code for the message when no Service code
                    // comes back.
                    var codCli = Controller.SelectCodCliente(codCliPla, unidade, sobreposicaoDados, true);
                    var codCliente = !string.IsNullOrEmpty(codCli) ? codCli.DefaultString() : codCliPla;
                    // Reported only when both sources miss: no Service code, and no row in
                    // dados.Clientes whose COD_PESSOA_LEGADO exactly equals the trimmed sheet
                    // code.
                    if (string.IsNullOrEmpty(codCli) && dados.Clientes.Where(x => x.COD_PESSOA_LEGADO == codCliPla).FirstOrDefault() == null)
                    {
                        // A client found in dados.Clientes is accepted in manual migrations as
                        // well, because this branch is reached only when both sources miss.
                        if (Controllers.Infra.InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Cliente: {codCliente} não está cadastrado no Service ou na Unidade {unidade}!" });
                        }
                        else
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"O Cliente legado: {codCliente} não está cadastrado no Service, na Unidade {unidade}, não teve origem no sistema legado {Controllers.Infra.InfraController.IdMigracao} ou não está informado na planilha CADASTRO_PESSOAS!" });
                        }
                    }
                }

                decimal valorMensal;
                // Values that do not parse are left to the schema checks; a parsed value of 0
                // passes, and -0.01 is reported.
                if (decimal.TryParse(drw["VALOR_MENSAL"].DefaultString(), out valorMensal) && valorMensal < 0)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "VALOR_MENSAL", PLANILHA = sprTable, VALIDACAO = "Valor Mensal não pode ser menor que 0 (zero)!" });
                }

                decimal quantidade;
                // Quantity is parsed as a decimal, so 0.5 fails the minimum of 1 while 1.5 passes.
                if (decimal.TryParse(drw["QUANTIDADE"].DefaultString(), out quantidade) && quantidade < 1)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "QUANTIDADE", PLANILHA = sprTable, VALIDACAO = "Quantidade não pode ser menor que 1 (um)!" });
                }

                // Length is taken on the untrimmed text, so 101 characters are reported, including
                // trailing spaces.
                if (drw["DESCRICAO"].DefaultString().Length > 100)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "DESCRICAO", PLANILHA = sprTable, VALIDACAO = $"Tamanho da descrição excede o limite de 100 caracteres!" });
                }

                return inconsistencias;
            }
            catch (Exception ex)
            {
                // countLineTotal appears only in this message.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!" + Environment.NewLine + ex.Message);
            }
        }
    }

    #endregion
}
