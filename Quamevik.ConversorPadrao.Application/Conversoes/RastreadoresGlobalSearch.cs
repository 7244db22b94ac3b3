/*
 * Turns one Global Search tracker into a GRRastreador record and, when its legacy vehicle has
 * already been converted, links the two. ConvertTrackerGlobalSearch derives the chip id from the
 * module identification and asks GetTrackerModel for a model name from the tracker web service. It
 * persists the tracker first, then reads its internal code back to build the vehicle link.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Application.WsRastreadorTelvoTra;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Shared;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class RastreadoresGlobalSearch
    {
	    /// <summary>
	    /// One web service client is created for the class and shared by every GetTrackerModel
	    /// call.
	    /// </summary>
	    private static readonly WSRastreador wsRastreadores = new WSRastreador();
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Método responsável por converter e persistir um Rastreador do Global Search
        /// </summary>
        /// <param name="rast"> Rastreador do Global Search </param>
        /// <param name="conversionUser"> Usuário da conversão </param>
        /// <param name="codUnidade"> Código da Unidade </param>
        public static string ConvertTrackerGlobalSearch(Rastreador rast, string conversionUser, long codUnidade)
        {
	        // Any failure below is rethrown as a new exception naming the tracker's legacy id;
	        // only the original message is kept.
	        try
	        {
		        //Verifica se o Rastreador tem veículo associado
		        var codInternoVeiculo = Controller.SelectCodInternoVeiculos("CodVeiculoLegado = @CodVeiculoLegado", new { CodVeiculoLegado = rast.IdVeiculoTelvotra });
		        // The chip id is the last dash-separated piece of IdentificacaoModulo. For
		        // example, "ABC-123-456" gives "456", and a value with no dash is used whole.
		        var lRast = rast.IdentificacaoModulo.Split('-');

		        var rastreador = new ConversorService.Model.GRRastreador
		        {
			        Convertido = true,
			        CodRastreadorLegado = rast.IdRastreadorTelvotra,
			        IDChip = lRast[lRast.Count() - 1],
			        Modelo = GetTrackerModel(rast),
			        Unidade = codUnidade,
			        TelvotraProtocolo = rast.IdProtocolo,
			        TelvotraModelo = rast.IdModeloRastreador,
			        DataCadastro = DateTime.Now.Date,
			        LogRastreador = $"<{conversionUser} {DateTime.Now:dd/MM/yyyy HH:mm:ss}> Rastreador gerado por Conversão Global Search\r\n"
		        };


		        // The tracker must be saved before the link step, because that step finds its
		        // internal code by querying Convertido = 1 and the same IDChip.
		        Controller.PersistService(TabelasServiceEnum.GrRastreador, rastreador);

				// A code above zero means the legacy vehicle is already converted. Otherwise the
				// tracker is saved without a vehicle link.
				if (codInternoVeiculo > 0)
				{
					//Cria o relacionamento entre o Veiculo e o Rastreador se o Veiculo já foi cadastrado
					var veiculoRastreador = new GRVeiculosRastreado();
					var codInternoRastreador = Controller.SelectCodInternoRastreador("Convertido = 1 And IDChip = @IdChip",
						new { IdChip = rastreador.IDChip });

					// The link is written only if the just-saved tracker was found by its chip id.
					if (codInternoRastreador > 0)
					{
						veiculoRastreador.CodVeiculo = codInternoVeiculo;
						veiculoRastreador.CodRastreador = codInternoRastreador;

						Controller.PersistService(TabelasServiceEnum.GrVeiculosRastreador, veiculoRastreador);
					}
				}

				// The result message shows the legacy tracker code and the model name that was
				// resolved.
				return $"Rastreador: {rastreador.CodRastreadorLegado} - {rastreador.Modelo}";
	        }
	        catch (Exception e)
	        {

		        throw new Exception(
			        $"Erro ao tentar converter o Rastreador: {rast.IdRastreadorTelvotra} do Global Search\r\n{e.Message}");
	        }


        }

        private static string GetTrackerModel(Rastreador rast)
        {
	        var tentativas = 10;
	        try
	        {
		        // Lists the models for the tracker's protocol, using the Global Search user,
		        // password and company from GlobalSearchAccessor.
		        var listaModelos = wsRastreadores.ListaModelos(rast.IdProtocolo,
			        GlobalSearchAccessor.GetUsuarioGlobalSearch(), GlobalSearchAccessor.GetSenhaGlobalSearch(),
			        GlobalSearchAccessor.GetEmpresaGlobalSearch());
		        foreach (var modelo in listaModelos)
			        if (modelo.IdModeloRastreador == rast.IdModeloRastreador)
			        {
				        // Takes the description of the first model whose IdModeloRastreador equals
				        // the tracker's, passed through DefaultString.
				        return modelo.Descricao.DefaultString();
			        }
	        }
	        catch (Exception e)
	        {
		        tentativas--;
		        if (tentativas == 1)
		        {
			        throw new Exception(e.Message);
		        }

	        }

	        // "Geral" is the model name used when the listed models do not yield a description.
	        return "Geral";
        }
    }
}
