/*
 * Validates one row of the tracker sheet and returns each problem found as an InconsistenciaExcel
 * entry. The public extension runs GenericValidations.SchemaValidation on four columns, then
 * passes the same row to the business-rule method. That method checks that the chip is unique in
 * the Service base and in the sheet. It also checks that the vehicle and client codes resolve
 * through the shared InfraController instance or the data already loaded in DadosConverter, and
 * that the two codes are filled together. Any exception is rethrown as a plain Exception that
 * keeps only the inner message plus added context.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    #region RASTREADORES_EXCEL

    public static class RastreadoresExcelValidations
    {
        /// <summary>
        /// Read on every access, so each call uses whatever InfraController.Instancia holds at that
        /// moment; this class keeps no state of its own.
        /// </summary>
        static Controllers.Infra.InfraController Controller =>
            Controllers.Infra.InfraController.Instancia;

        /// <summary>
        /// countLine is written into every inconsistency, while countLineTotal appears only in the
        /// error message when the business rules throw; dt is the whole tracker sheet, used to find
        /// repeated chips.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateRastreadoresExcel(
            this DataRow drw,
            string sprTable,
            string dbTable,
            int countLine,
            int countLineTotal,
            DataTable dt,
            bool permiteAtualizacao,
            long unidade,
            DadosConverter dados,
            DataTable veiculos)
        {
            List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

            try
            {
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["COD_RASTREADOR_LEGADO"].DefaultString(), sprTable, "COD_RASTREADOR_LEGADO", dbTable, "CodRastreadorLegado", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["ID_RASTREADOR"].DefaultString(), sprTable, "ID_RASTREADOR", dbTable, "IDChip", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["MODELO"].DefaultString(), sprTable, "MODELO", dbTable, "Modelo", countLine));
                inconsistencias.AddRange(GenericValidations.SchemaValidation(drw["DATA_CADASTRO"].DefaultString(), sprTable, "DATA_CADASTRO", dbTable, "DataCadastro", countLine, true));

                // The business rules run whatever the schema checks above reported, so one row can
                // yield both kinds of inconsistency.
                inconsistencias.AddRange(BusinessRulesRastreadores(drw, sprTable, countLine, countLineTotal, dt, permiteAtualizacao, unidade, dados, veiculos));

                return inconsistencias;
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept; the inner exception and its stack trace are not
                // attached to the new one.
                throw new Exception("Erro validação Rastreadores!" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Each rule appends to the same list and none returns early, so a single row can collect
        /// several inconsistencies.
        /// </summary>
        private static List<InconsistenciaExcel> BusinessRulesRastreadores(
            DataRow drw,
            string sprTable,
            int countLine,
            int countLineTotal,
            DataTable dtRast,
            bool permiteAtualizacao,
            long unidade,
            DadosConverter dados,
            DataTable veiculos)
        {
            try
            {
                List<InconsistenciaExcel> inconsistencias = new List<InconsistenciaExcel>();

                string codVeicPla = drw["COD_VEICULO_LEGADO"].DefaultString();
                string codCliPla = drw["COD_PESSOA_LEGADO"].DefaultString();
                string idChip = drw["ID_RASTREADOR"].DefaultString();
                string codCli = "";
                // Asked once per row; if the vehicle table lacks the CodVeiculoLegado column, any
                // filled vehicle code is reported as an unlinked vehicle in the else branch below,
                // with no lookup.
                bool VeiculosImportados = Controller.ValidaColunaExistente("GRVeículos", "CodVeiculoLegado");
                // Both flags start false, so a skipped block (empty code) leaves its flag false
                // and the final check falls through to the one-sided-fill test.
                bool ValidarCliente = false;
                bool ValidarVeiculo = false;

                if (idChip != "")
                {
                    // When permiteAtualizacao is true this Service lookup is skipped entirely, and
                    // only the in-sheet duplicate check below applies.
                    if (!permiteAtualizacao && Controller.CountRastreadores("IDChip = @IdChip", new
                    {
                        IdChip = idChip
                    }) != 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "IDCHIP", PLANILHA = sprTable, VALIDACAO = "Já existe Rastreador com IDChip: " + idChip + " cadastrado no Service!" });
                    }
                    // Single quotes are doubled so that a chip such as O'1 stays quamevik the
                    // DataTable.Select literal. The row itself is always in the sheet, so more
                    // than one match (not zero) means a duplicate.
                    if (dtRast.Select("Convert(ID_RASTREADOR, 'System.String') = '" + idChip.Replace("'", "''") + "'").Length > 1)
                    {
                        inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "IDCHIP", PLANILHA = sprTable, VALIDACAO = "Existe mais de um Rastreador com o IDChip: " + idChip + " na Planilha!" });
                    }
                }

                if (codVeicPla != "")
                {
                    if (VeiculosImportados)
                    {
                        // Manual migrations match the sheet code against CodInterno, other
                        // migrations against CodVeiculoLegado; in both cases a code present in
                        // dados.CodVeiculo also counts as valid.
                        ValidarVeiculo = Controllers.Infra.InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual ? (Controller.CountVeiculos("CodInterno = @CodVeiculo", new
                        {
                            CodVeiculo = codVeicPla
                        }) > 0 || dados.CodVeiculo.Contains(codVeicPla)) : (Controller.CountVeiculos("CodVeiculoLegado = @CodVeiculoLegado", new
                        {
                            CodVeiculoLegado = codVeicPla
                        }) > 0 || dados.CodVeiculo.Contains(codVeicPla));
                        if (!ValidarVeiculo)
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_VEICULO_LEGADO", PLANILHA = sprTable, VALIDACAO = "Código Veículo Legado: " + codVeicPla + " não encontrado na base do Service ou não está incluso na planilha VEICULOS_RASTREADOS!" });
                        }
                    }
                    else
                    {
                        inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_VEICULO_LEGADO", PLANILHA = sprTable, VALIDACAO = "Não foi realizada a conversão de Veículos, vínculo inexistente!" });
                    }
                }

                if (!string.IsNullOrEmpty(codCliPla))
                {
                    var codCliLegado = codCliPla;
                    // client is searched only in dados.Cliente. It feeds ValidarCliente, but the
                    // unit check and the manual-migration error below depend on the Service count
                    // alone.
                    var client = dados.Cliente.Find(x => x.CodCliente == codCliLegado);
                    // The resolved code codCli, not the legacy code, is what the count and unit
                    // checks query; the same count runs twice, once for the flag and once to pick
                    // the branch.
                    codCli = Controller.SelectCodCliente(codCliLegado, unidade, permiteAtualizacao, true).DefaultString();
                    ValidarCliente = Controller.CountClientesGeneric("CodCliente = @CodCli", new
                    {
                        CodCli = codCli
                    }) > 0 || client != null;
                    if (Controller.CountClientesGeneric("CodCliente = @CodCli", new
                    {
                        CodCli = codCli
                    }) > 0)
                    {
                        // A unidade of 0 is always reported as a mismatch, even when
                        // SelectClienteUnidade also returns 0.
                        if (Controller.SelectClienteUnidade(codCli) != unidade || unidade == 0)
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_CLIENTE", PLANILHA = sprTable, VALIDACAO = $"Unidade: {unidade} do CHIP é diferente da Unidade do Cliente informado!" });
                        }
                    }
                    else
                    {
                        // In a manual migration the row is rejected whenever the Service has no
                        // such client, even if the client is in dados; in other migrations a match
                        // in dados is enough.
                        if (Controllers.Infra.InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                        {
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Cliente {codCliLegado} não existe na base do Service ou na Unidade {unidade}!" });
                        }
                        else if (!ValidarCliente)
                        {
                            // IdMigracao is interpolated whole, so the message shows the tuple's
                            // own string form, such as (1, X), rather than a single item.
                            inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Cliente legado: {codCliLegado} não está cadastrado no Service, não teve origem no sistema legado {Controllers.Infra.InfraController.IdMigracao} ou não está incluso na planilha CADASTRO_PESSOAS!" });
                        }
                    }
                }

                // Reached only when both codes were filled and both lookups passed; a row with
                // both codes filled but one failed lookup gets no extra message here or below.
                if (ValidarVeiculo && ValidarCliente)
                {
                    // When the first lookup by client and legacy code is non-zero, the same query
                    // runs again and its result is used. Otherwise the result falls back to
                    // codVeicPla.DefaultLong(0), and the error below fires only if that fallback
                    // is 0 too.
                    long codVeic = Controller.SelectCodInternoVeiculos("Cliente = @Cliente AND CodVeiculoLegado = @CodVeicLeg", new
                    {
                        Cliente = codCli,
                        CodVeicLeg = codVeicPla
                    }) == 0 ? codVeicPla.DefaultLong(0) : Controller.SelectCodInternoVeiculos("Cliente = @Cliente AND CodVeiculoLegado = @CodVeicLeg", new
                    {
                        Cliente = codCli,
                        CodVeicLeg = codVeicPla
                    });
                    if (codVeic == 0)
                    {
                        inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, PLANILHA = sprTable, VALIDACAO = $"Não foi encontrado Veículo do Cliente: {codCli} com Código Veículo Legado: {codVeicPla}!" });
                    }
                }
                else if ((codVeicPla != "" && codCliPla == "") || (codVeicPla == "" && codCliPla != ""))
                {
                    inconsistencias.Add(new InconsistenciaExcel() { LINHA = countLine, PLANILHA = sprTable, VALIDACAO = $"Ao preencher a coluna COD_VEICULO_LEGADO ou COD_PESSOA_LEGADO, ambas precisam ser preenchidas!" });
                }

                return inconsistencias;
            }
            catch (Exception ex)
            {
                // countLineTotal, not countLine, goes into this message.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!" + Environment.NewLine + ex.Message);
            }
        }
    }
    #endregion
}
