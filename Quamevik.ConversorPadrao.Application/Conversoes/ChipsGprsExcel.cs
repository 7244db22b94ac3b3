/*
 * Converts one spreadsheet row into a GPRS chip record, then links that chip to a vehicle or a
 * client. The chip is persisted first, by Update or Insert. The linking step then looks up the
 * client and the chip's internal code, inserts a vehicle-chip or client-chip row, and appends a
 * log line to the chip. Each helper wraps its own errors, and the public method wraps them again
 * with the sheet name and row, so a failure message reads outer to inner. The migration id chooses
 * how the vehicle code from the sheet is resolved.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using ConversorService.Model;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ChipsGprsExcel
    {
        static InfraController Controller => InfraController.Instancia;

        static SessaoUsuario Sessao => SessaoUsuario.Instancia;

        /// <summary>
        ///     Gera Insert's nas tabelas de chips(GRChip, GRVeiculosChip, ClientesChip)
        /// </summary>
        public static string ConvertChipsGprsExcel(ChipExcel drw, string conversionUser, string sprTableName,
            int sprTableLine, bool permiteAtualizacao, long unidade, IntegracaoQueryResult integracao, int idMigracao)
        {
            try
            {
                string linha = drw.LINHA;
                string serial = drw.SERIAL;

                // The carrier goes through InsertDadosEntidades, and the registration date gets
                // today's date as its default; the integration code and tracking code are filled
                // only when an integration result was passed in.
                var chipGprs = new GRChip
                {
                    Convertido = true,
                    CodChipLegado = drw.COD_CHIP_LEGADO,
                    CodMigracao = InfraController.IdMigracao.Item1,
                    DDI = drw.DDI,
                    DDD = drw.DDD,
                    Linha = linha,
                    Operadora = Controller.InsertDadosEntidades(drw.OPERADORA, 188, 0),
                    Serial = serial,
                    Unidade = unidade,
                    DataCadastro = drw.DATA_CADASTRO.DefaultDateTime(DateTime.Now.Date),
                    LogChip = $"<{conversionUser} {DateTime.Now:dd/MM/yyyy HH:mm:ss}> CHIP cadastrado por Conversão Planilha Padrão\r\n",
                    GRIntegracao = integracao != null ? integracao.CodInterno.DefaultString() : null,
                    FullTrackCode = integracao != null ? drw.COD_RASTREAMENTO : null
                };

                #region Valida permissão de Update

                // An Update matched on line and serial is used when updates are allowed or when
                // the session user is not a conversion admin; only an admin with updates off
                // inserts a new chip.
                if (permiteAtualizacao || !Sessao.AdminConversor)
                {
                    string criteria = $"Linha = @Linha And Serial = @Serial";
                    Controller.PersistService(TabelasServiceEnum.GrChip, chipGprs, OperacaoDbEnum.Update, criteria);
                }
                else
                {
                    Controller.PersistService(TabelasServiceEnum.GrChip, chipGprs, OperacaoDbEnum.Insert);
                }

                #endregion

                // Linking runs after the chip is persisted because it looks up the chip's internal
                // code by legacy code, line and serial.
                ValidacaoPosConversao(drw, unidade, permiteAtualizacao, conversionUser, idMigracao);

                return $"Cod Chip Leg: {chipGprs.CodChipLegado} - DDD/Linha: {chipGprs.DDD} {chipGprs.Linha}";
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }

        private static void ValidacaoPosConversao(ChipExcel c, long unidade, bool permiteAtualizacao,
            string conversionUser, int idMigracao)
        {
            string codCli = Controller.SelectCodCliente(c.COD_PESSOA_LEGADO, unidade, permiteAtualizacao, true)
                .DefaultString();

            // A vehicle link needs a resolved client, a non-empty legacy vehicle code and link
            // type "V". The comparison is case-sensitive, so "v" or any other value goes on to the
            // client check and may create no link at all.
            if (!string.IsNullOrEmpty(codCli) && (c.COD_VEICULO_LEGADO != "") && c.TIPO_VINCULO.Equals("V"))
            {
                //Seleciona o código interno do chip e a placa do veículo
                long codChip = Controller.SelectCodInternoChip(c.COD_CHIP_LEGADO.DefaultDecimal(), c.LINHA, c.SERIAL);
                PlacaVeiculoQueryResult placaVeiculo =
                    Controller.SelectPlacaVeiculo(codCli.DefaultLong(), c.COD_VEICULO_LEGADO.DefaultLong());

                string log =
                    $"<{conversionUser} {DateTime.Now:dd/MM/yyyy HH:mm:ss}> (Converte) Chip vinculado ao Veículo {placaVeiculo.Placa}";

                // With migration id 0, the vehicle code from the sheet is taken as the internal
                // vehicle code itself; otherwise it is looked up by client and legacy vehicle
                // code.
                if (idMigracao.Equals(0))
                    InsertCodInternoGrVeiculosChip(c.COD_VEICULO_LEGADO, codCli, codChip);
                else
                    InsertGrVeiculosChip(c.COD_VEICULO_LEGADO, codCli, codChip);

                IncludeLogGrChip(codChip, log);
            }
            else if (!string.IsNullOrEmpty(codCli) && c.TIPO_VINCULO.Equals("C"))
            {
                long codChip = Controller.SelectCodInternoChip(c.COD_CHIP_LEGADO.DefaultLong(), c.LINHA, c.SERIAL);
                string log =
                    $"<{conversionUser} {DateTime.Now:dd/MM/yyyy HH:mm:ss}> (Converte) Chip vinculado ao Cliente {codCli}";
                InsertClientesChip(codCli, codChip);
                IncludeLogGrChip(codChip, log);
            }
        }

        #region Inserts

        /// <summary>
        ///     Inclui os Chips vinculados aos Veiculos
        /// </summary>
        private static void InsertGrVeiculosChip(string codVeicLeg, string codCli, long codChip)
        {
            try
            {
                // Resolves the internal vehicle code from the client code and the legacy vehicle
                // code through a parameterised criteria.
                long codVeiculo = Controller.SelectCodInternoVeiculos("Cliente = @CodCli AND CodVeiculoLegado = @CodVeicLeg",
                    new { CodCli = codCli, CodVeicLeg = codVeicLeg });

                GRVeiculosChip grVeiculoChip = new GRVeiculosChip
                {
                    CodVeiculo = codVeiculo,
                    CodChip = codChip
                };

                Controller.PersistService(TabelasServiceEnum.GrVeiculosChip, grVeiculoChip, OperacaoDbEnum.Insert);
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar Insert GRVeículosChip!\r\n" + e.Message);
            }
        }

        /// <summary>
        ///     Inclui os Chips vinculados aos Veiculos
        /// </summary>
        private static void InsertCodInternoGrVeiculosChip(string codVeiculo, string codCliente, long codChip)
        {
            try
            {

                GRVeiculosChip grVeiculoChip = new GRVeiculosChip
                {
                    CodChip = codChip,
                    CodVeiculo = Convert.ToInt64(codVeiculo)
                };

                Controller.PersistService(TabelasServiceEnum.GrVeiculosChip, grVeiculoChip, OperacaoDbEnum.Insert);
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar Insert GRVeículosChip!\r\n" + e.Message);
            }
        }

        /// <summary>
        ///     Inclui os Chips vinculados aos Clientes
        /// </summary>
        private static void InsertClientesChip(string codCli, long codChip)
        {
            try
            {
                ClientesChip cliChip = new ClientesChip
                {
                    CodCliente = codCli,
                    CodChip = codChip
                };

                Controller.PersistService(TabelasServiceEnum.ClientesChip, cliChip, OperacaoDbEnum.Insert);
            }
            catch (Exception e)
            {
                throw new Exception("Erro ao realizar Insert ClienteChip!\r\n" + e.Message);
            }
        }

        #endregion

        #region Updates

        /// <summary>
        ///     Atualiza a tabela de chip (GRChip) e adiciona informacao de quem cadastrou o chip
        /// </summary>
        private static void IncludeLogGrChip(long codChip, string log)
        {
            try
            {
                Controller.UpdateLogChip(log, codChip);
            }
            catch (Exception e)
            {
                // The message carries the chip code, so the row's error names the chip whose log
                // failed.
                throw new Exception($"Erro incluir Log no Chip {codChip}!\r\n" + e.Message);
            }
        }

        #endregion
    }
}
