/*
 * Links one spreadsheet row of a monthly additional service to a converted vehicle. The vehicle is
 * resolved by its legacy code and the service by its description, and the result is inserted or,
 * when updates are allowed, updated for the current migration id.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public class VeiculosServicosAdicionaisExcel
    {
        private static InfraController Controller => InfraController.Instancia;

        public static string ConvertVeiculosExcel(ServicoMensalVeiculoExcel veic, string sprTableName, int sprTableLine, bool permiteAtualizacao)
        {
            try
            {
                // permiteAtualizacao is passed to the vehicle lookup as well. A code that does not
                // parse falls back to 0 through DefaultLong below.
                string codVeic = Controller.SelectCodVeiculo(veic.COD_VEICULO_LEGADO, permiteAtualizacao, false);
                long codSer = Controller.SelectCodInternoServicoAdicional(veic.DESCRICAO);

                GrVeiculosServicosAdicionais v = new GrVeiculosServicosAdicionais
                {
                    CodVeiculo = codVeic.DefaultLong(0),
                    CodServico = codSer,
                    ValorServico = veic.VALOR_MENSAL.DefaultDecimal(0),
                    CodMigracao = InfraController.IdMigracao.Item1
                };

                // The update matches on vehicle, service and the current migration id, so it only
                // changes rows written by this migration. The column names in the where clause
                // include accented characters.
                if (permiteAtualizacao)
                    Controller.PersistService(TabelasServiceEnum.GrVeiculosServicosAdicionais, v, OperacaoDbEnum.Update,
                        "CodVeículo = @CodVeiculo AND CodServiço = @CodServico AND CodMigracao = @CodMigracao");
                else
                    Controller.PersistService(TabelasServiceEnum.GrVeiculosServicosAdicionais, v, OperacaoDbEnum.Insert);

                return $"Veiculo: {v.CodVeiculo} - Serviço: {veic.DESCRICAO}";
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the sheet name and row number, keeping only the inner
                // message.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{ex.Message}");
            }
        }
    }
}
