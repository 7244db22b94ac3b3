/*
 * Converts one vehicle read from the Global Search service into a GRVeiculos insert for the mapped
 * client, or skips it when no client is mapped. Values the source does not provide are filled with
 * fixed defaults such as zeros, false and empty strings. ValorVeiculo is fixed at 0, so no client
 * billing value is touched. A ClientesHistorico row naming the plate and the Global Search id is
 * written together with the vehicle.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.WsVeiculoTelvoTra;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using System;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;
using static Quamevik.ConversorPadrao.Shared.Generic;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class VeiculosGlobalSearch
    {
        /// <summary>
        /// Resolved from InfraController.Instancia on each access.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// conversionUser is used both to look up the client mapping and as the history user.
        /// </summary>
        public static string ConvertVehicleGlobalSearch(Veiculo veic, string conversionUser)
        {
            try
            {
                // A zero result means the Global Search client has no mapped client. The vehicle
                // is then skipped with a message instead of raising an error.
                string codCliente = Controller.SelectCodClienteTelvoTra(conversionUser, veic.IdClienteTelvotra).DefaultString("");
                // Ano is stored as two characters repeated around a slash. For example, a year of
                // 2019 becomes 19/19, since Right keeps the last two characters.
                string ano = Right(veic.Ano.DefaultString(""), 2);

                if (codCliente != "0")
                {
                    // Observacoes holds a fixed conversion note here, whereas the spreadsheet path
                    // stores the conversion user in that field. Inclusao is always today's date
                    // because the source supplies none.
                    GRVeiculos v = new GRVeiculos
                    {
                        Convertido = true,
                        CodVeiculoLegado = veic.IdVeiculoTelvotra.DefaultString(""),
                        Cliente = codCliente,
                        Tipo = "P",
                        Placa = veic.Placa.DefaultString(""),
                        Ativo = veic.IsAtivo,
                        Observacoes = "Convertido do Global Search",
                        ValorVeiculo = 0,
                        Inclusao = DateTime.Now.Date,
                        Modelo = veic.Identificacao.DefaultString(""),
                        Ano = ano + "/" + ano,
                        Cor = veic.Cor.DefaultString(""),
                        Renavam = veic.Renavam.DefaultString(""),
                        Chassis = veic.Chassi,
                        ValorRepasse = 0,
                        ControlaPreventiva = false,
                        TempoPreventiva = 0,
                        DadosPreventiva = "",
                        ValorSeguro = 0,
                        ValorAssistencia = 0,
                        Seguro = false,
                        Assistencia = false,
                        UsaBloqueio = false,
                        ValorBloqueio = 0,
                        ReleInvertido = false,
                        LocalSirene = "",
                        LocalBotao = "",
                        ValorLocacao = 0,
                        Voltagem = ""
                    };

                    // Motivo is built and then upper-cased, so the plate and the id appear in
                    // upper case in the history text.
                    ClientesHistorico clHist = new ClientesHistorico
                    {
                        CodCliente = v.Cliente,
                        Usuario = conversionUser,
                        Data = DateTime.Now,
                        Motivo = $"Incluído o Veículo Placa: {v.Placa} por Conversão Global Search - Id Global Search: {v.CodVeiculoLegado}".ToUpper()
                    };

                    // The history row is persisted before the vehicle row.
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, clHist, OperacaoDbEnum.Insert);
                    Controller.PersistService(TabelasServiceEnum.GrVeiculos, v, OperacaoDbEnum.Insert);

                    return $"Veículo: {v.CodVeiculoLegado} - {v.Placa}";
                }
                else
                    return $"Cliente Global Search: {veic.IdClienteTelvotra} não cadastrado no Service!";
            }
            catch (Exception ex)
            {
                // Only the inner message is kept, prefixed with the Global Search vehicle id.
                throw new Exception($"Erro ao tentar converter o Veículo: {veic.IdVeiculoTelvotra} do Global Search\r\n{ex.Message}");
            }

        }
    }
}
