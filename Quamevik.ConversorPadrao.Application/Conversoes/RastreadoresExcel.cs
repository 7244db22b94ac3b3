/*
 * Converts one spreadsheet tracker row into a tracker record and, when the row names both a
 * customer and a vehicle, links the tracker to that vehicle. The entry method saves the tracker
 * first and then resolves the customer code. The post-conversion step looks up the tracker's
 * internal code again by legacy code, chip id and model before it writes the vehicle link. Whether
 * trackers and vehicles are matched by legacy code or by internal code depends on the migration id
 * carried on the record and on idMigracao. Failures are rethrown with the sheet name and line
 * number.
 */
using ConversorService.Model;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class RastreadoresExcel
    {
        static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// When integracao is given, the row's tracking code and the integration's internal code
        /// are stored; without it both fields stay null. idMigracao only decides which link insert
        /// is used on the insert path.
        /// </summary>
        public static string ConvertRastreadoresExcel(RastreadorExcel drw, string conversionUser, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade, int idMigracao, IntegracaoQueryResult integracao = null)
        {
            try
            {
                // Leading zeros are trimmed from the legacy code, so "000123" is stored and later
                // matched as "123"; CodMigracao comes from the shared migration id, not from the
                // idMigracao argument.
                GRRastreador rastreador = new GRRastreador
                {
                    Convertido = true,
                    CodRastreadorLegado = drw.COD_RASTREADOR_LEGADO.TrimStart('0'),
                    IDChip = drw.ID_RASTREADOR,
                    Modelo = drw.MODELO,
                    Unidade = unidade,
                    DataCadastro = drw.DATA_CADASTRO.DefaultDateTime(DateTime.Now.Date),
                    LogRastreador = $"<{conversionUser} {DateTime.Now:dd/MM/yyyy HH:mm:ss}> Rastreador cadastrado por Conversão Planilha Padrão\r\n",
                    CodMigracao = InfraController.IdMigracao.Item1,
                    FulltrackCode = (integracao != null) ? drw.COD_RASTREAMENTO : null,
                    IDVersao = drw.ID_VERSAO,
                    GRIntegracao = (integracao != null) ? integracao.CodInterno.DefaultString() : null                    
                };


                // Three cases: with updates allowed and a nonzero migration id, the tracker is
                // matched by chip and legacy code; with updates allowed and migration id 0, the
                // legacy code is matched against CodInterno; otherwise a new row is inserted.
                if (permiteAtualizacao && rastreador.CodMigracao != 0)
                    Controller.PersistService(TabelasServiceEnum.GrRastreador, rastreador, OperacaoDbEnum.Update, $"IDChip = @IDChip And CodRastreadorLegado = @CodRastreadorLegado");
                else if (permiteAtualizacao && rastreador.CodMigracao == 0)
                    Controller.PersistService(TabelasServiceEnum.GrRastreador, rastreador, OperacaoDbEnum.Update, $"IDChip = @IDChip And CodInterno = @CodRastreadorLegado");
                else
                    Controller.PersistService(TabelasServiceEnum.GrRastreador, rastreador);

                // The customer is resolved only after the tracker has been saved, and its code
                // feeds the vehicle link.
                string codCliente = Controller.SelectCodCliente(drw.COD_PESSOA_LEGADO, unidade, permiteAtualizacao).DefaultString();
                ValidacaoPosConversao(rastreador, codCliente, drw.COD_VEICULO_LEGADO, permiteAtualizacao, idMigracao);

                return $"Cod Rastreador Leg: {rastreador.CodRastreadorLegado} - Veiculo/Cliente: {drw.COD_VEICULO_LEGADO} {codCliente}";
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }

        #region Validacao
        private static void ValidacaoPosConversao(GRRastreador rastreador, string codCli, string codVeicLeg, bool permiteAtualizacao, int idMigracao)
        {

            // No vehicle link is written unless both the customer code and the vehicle code are
            // non-empty.
            if (!string.IsNullOrEmpty(codCli) && !string.IsNullOrEmpty(codVeicLeg))
            {
                // Acha o código interno do rastreador após a inserção ou atualização
                if (permiteAtualizacao)
                {
                    if (rastreador.CodMigracao == 0)
                    {
                        // With migration id 0, the spreadsheet legacy code is matched against
                        // CodInterno, the same way as the update filter in the entry method.
                        var codRast = Controller.SelectCodInternoRastreador("Convertido = 1 And CodInterno = @CodRastreadorLegado And IDChip = @IdChip And Modelo = @Modelo", new { rastreador.CodRastreadorLegado, rastreador.IDChip, rastreador.Modelo });
                        UpdateGrVeiculosRastreador(codVeicLeg.DefaultLong(), codCli.DefaultLong(), codRast, rastreador.CodMigracao);
                    }
                    else
                    {
                        var codRast = Controller.SelectCodInternoRastreador("Convertido = 1 And CodRastreadorLegado = @CodRastreadorLegado And IDChip = @IdChip And Modelo = @Modelo", new { rastreador.CodRastreadorLegado, rastreador.IDChip, rastreador.Modelo });
                        UpdateGrVeiculosRastreador(codVeicLeg.DefaultLong(), codCli.DefaultLong(), codRast, rastreador.CodMigracao);
                    }
                }
                else
                {
                    var codRast = Controller.SelectCodInternoRastreador("Convertido = 1 And CodRastreadorLegado = @CodRastreadorLegado And IDChip = @IdChip And Modelo = @Modelo", new { rastreador.CodRastreadorLegado, rastreador.IDChip, rastreador.Modelo });
                    // On insert, idMigracao 0 means the sheet's vehicle code is already the
                    // internal vehicle code, so no vehicle lookup is done; any other value first
                    // resolves the vehicle by customer and legacy code.
                    if (idMigracao.Equals(0))
                    {
                        InsertCodInternoGrVeiculosRastreador(codVeicLeg.DefaultLong(), codCli.DefaultLong(), codRast);
                    }
                    else
                    {
                        InsertGrVeiculosRastreador(codVeicLeg.DefaultLong(), codCli.DefaultLong(), codRast);
                    }
                }
            }
        }
        #endregion
        #region InsertUpdate
        /// <summary>
        /// Finds the internal vehicle code within the customer by its legacy code, then inserts the
        /// link to the resolved tracker.
        /// </summary>
        private static void InsertGrVeiculosRastreador(long codVeicLeg, long codCli, long codRast)
        {
            try
            {
                string where = "Cliente = @CodCliente And CodVeiculoLegado = @CodVeiculoLegado";
                var codVeiculo = Controller.SelectCodInternoVeiculos(where, new { CodCliente = codCli, CodVeiculoLegado = codVeicLeg });

                var grVeicRastreado = new GRVeiculosRastreado
                {
                    CodVeiculo = codVeiculo,
                    CodRastreador = codRast
                };

                Controller.PersistService(TabelasServiceEnum.GrVeiculosRastreador, grVeicRastreado, OperacaoDbEnum.Insert, $"CodVeículo = @CodVeiculoLegado AND CodRastreador = @CodRastreador");
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao realizar Insert GRVeículosRastreador\r\n{e.Message}");
            }
        }

        /// <summary>
        /// Uses the given vehicle code directly as the internal vehicle code in the link.
        /// </summary>
        private static void InsertCodInternoGrVeiculosRastreador(long codVeiculoLegado, long codCliente, long codRastreador)
        {
            var grVeicRastreado = new GRVeiculosRastreado
            {
                CodRastreador = codRastreador,
                CodVeiculo = codVeiculoLegado
            };

            Controller.PersistService(TabelasServiceEnum.GrVeiculosRastreador, grVeicRastreado, OperacaoDbEnum.Insert, $"CodVeículo = @CodVeiculoLegado AND CodRastreador = @CodRastreador");
        }

        /// <summary>
        /// After resolving the vehicle within the customer, updates the link row whose vehicle and
        /// tracker codes equal the resolved values, inserting them directly into the filter text.
        /// </summary>
        private static void UpdateGrVeiculosRastreador(long codVeicLeg, long codCli, long codRast, int codMigracao)
        {
            try
            {
                // On update, the vehicle is found within the client by its internal code when the
                // migration id is zero, otherwise by its legacy code.
                string where = codMigracao == 0 ? "Cliente = @CodCliente And CodInterno = @CodVeiculoLegado" : "Cliente = @CodCliente And CodVeiculoLegado = @CodVeiculoLegado";
                var codVeiculo = Controller.SelectCodInternoVeiculos(where, new { CodCliente = codCli, CodVeiculoLegado = codVeicLeg });

                var grVeicRastreado = new GRVeiculosRastreado
                {
                    CodVeiculo = codVeiculo,
                    CodRastreador = codRast
                };

                Controller.PersistService(TabelasServiceEnum.GrVeiculosRastreador, grVeicRastreado, OperacaoDbEnum.Update, $"CodVeículo = {codVeiculo} AND CodRastreador = {codRast}");
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao realizar Insert GRVeículosRastreador\r\n{e.Message}");
            }
        }
        #endregion
    }
}
