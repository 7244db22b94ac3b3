/*
 * Validates one row of the per-vehicle monthly services sheet. Two columns pass through
 * GenericValidations.SchemaValidation. The business rules then check that the vehicle code
 * resolves in the Service base or in dados.CodVeiculo, that the monthly value is not negative, and
 * that the description stays within 100 characters. Findings are returned as InconsistenciaExcel
 * entries, and exceptions are rethrown with the inner message appended.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class ServicosMensaisVeicExcelValidations
    {
        static Controllers.Infra.InfraController Controller =>
            Controllers.Infra.InfraController.Instancia;

        /// <summary>
        /// DESCRICAO gets no schema check in this method, only the length rule in the business
        /// rules.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateServicosMensaisVeiculo(this DataRow drw, string sprTable, string dbTable,
            int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

            try
            {
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["COD_VEICULO_LEGADO"].DefaultString(), sprTable, "COD_VEICULO_LEGADO", dbTable, "CodVeículo", countLine, true, false));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["VALOR_MENSAL"].DefaultString(), sprTable, "VALOR_MENSAL", dbTable, "ValorServiço", countLine));

                inconsistencias.AddRange(BusinessRulesServicosMensaisVeiculo(drw, sprTable, countLine, countLineTotal, unidade, permiteAtualizacao, dados));

                return inconsistencias;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro validação Contas Receber" + Environment.NewLine + ex.Message);
            }
        }

        private static List<InconsistenciaExcel> BusinessRulesServicosMensaisVeiculo(DataRow drw, string sprTable, int countLine, int countLineTotal, long unidade, bool permiteAtualizacao, DadosConverter dados)
        {
            try
            {
                List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

                // Trimmed before lookup, so a blank code skips the vehicle check entirely.
                var codVeicPla = drw["COD_VEICULO_LEGADO"].DefaultString().Trim();

                if (!string.IsNullOrEmpty(codVeicPla))
                {
                    // permiteAtualizacao is forwarded as the second argument, and codVeiculo keeps
                    // the sheet code for the message when no Service code comes back.
                    var codVeic = Controller.SelectCodVeiculo(codVeicPla, permiteAtualizacao, true);
                    var codVeiculo = !string.IsNullOrEmpty(codVeic) ? codVeic.DefaultString() : codVeicPla;
                    // The row is rejected only if neither the Service lookup nor dados.CodVeiculo
                    // knows the code; the match in dados is exact on the trimmed value.
                    if (string.IsNullOrEmpty(codVeic) && dados.CodVeiculo.Where(x => x == codVeicPla).FirstOrDefault() == null)
                    {
                        // This failure is reported under the COD_VEICULO_LEGADO column, with
                        // vehicle wording, as the value checked is the vehicle code.
                        if (Controllers.Infra.InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_VEICULO_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Veículo: {codVeiculo} não está cadastrado no Service!" });
                        }
                        else
                        {
                            // Only Item2 of IdMigracao is printed here, while Item1 decides which
                            // message is used.
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_VEICULO_LEGADO", PLANILHA = sprTable, VALIDACAO = $"O Veículo legado: {codVeiculo} não está cadastrado no Service, não teve origem no sistema legado {Controllers.Infra.InfraController.IdMigracao.Item2} ou não está informado na planilha VEICULOS_RASTREADOS!" });
                        }
                    }
                }

                decimal valorMensal;
                // Unparsable values pass here; 0 is allowed, and any negative value that parses is
                // reported.
                if (decimal.TryParse(drw["VALOR_MENSAL"].DefaultString(), out valorMensal) && valorMensal < 0)
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "VALOR_MENSAL", PLANILHA = sprTable, VALIDACAO = "Valor Mensal não pode ser menor que 0 (zero)!" });
                }

                // The description is read untrimmed, so a 101-character text is reported.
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
}
