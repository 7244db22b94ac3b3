using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
	/// <summary>
	/// Classe de Conversão de Serviços Mensais.
	/// </summary>
	public static class ServicosMensaisExcel
	{
		#region Constants

		/// <summary>
		/// Constante que define o nome padrão para Monitoramento.
		/// </summary>
		public const string DEFAULT_MONITORING_SERVICE = "*MONITORAMENTO PADRÃO";

		/// <summary>
		/// Constante que define o nome padrão para Comodato.
		/// </summary>
		public const string DEFAULT_RENTAL_SERVICE = "*COMODATO PADRÃO";

		#endregion

		/// <summary>
		/// Dicionário que armazena as informações dos valores mensais originais de cada cliente, indexado pelo código do cliente.
		/// </summary>
		private static readonly Dictionary<long, decimal> ValorMensalOriginal = new Dictionary<long, decimal>();

		/// <summary>
		/// Dicionário que armazena as informações dos valores mensais do comodato original de cada cliente, indexado pelo código do cliente.
		/// </summary>
		private static readonly Dictionary<long, decimal> ValorComodatoOriginal = new Dictionary<long, decimal>();

		#region Properties

		private static InfraController Controller => InfraController.Instancia;
		private static SessaoUsuario Sessao => SessaoUsuario.Instancia;

		#endregion

		#region Métodos

		/// <summary>
		/// Método que retorna o tipo de serviço com base na descrição fornecida.
		/// </summary>
		/// <param name="descricaoServico">A descrição do serviço.</param>
		/// <returns>Retorna o tipo de serviço correspondente.</returns>
		public static TipoServicoEnum GetTipoServico(string descricaoServico)
		{
			// Matching is exact and case-sensitive; any other description, including null, is
			// treated as a custom service.
			switch (descricaoServico)
			{
				case DEFAULT_MONITORING_SERVICE:
					return TipoServicoEnum.MONITORAMENTO_PADRAO;
				case DEFAULT_RENTAL_SERVICE:
					return TipoServicoEnum.COMODATO_PADRAO;
				default:
					return TipoServicoEnum.SERVICO_MENSAL;
			}
		}

		/// <summary>
		/// Retorna o texto correspondente ao tipo de serviço fornecido.
		/// </summary>
		/// <param name="tipoServico">O tipo de serviço para o qual o texto deve ser retornado.</param>
		/// <returns>O texto correspondente ao tipo de serviço fornecido.</returns>
		public static string GetTextoServicoPadrao(TipoServicoEnum tipoServico)
		{
			switch (tipoServico)
			{
				case TipoServicoEnum.MONITORAMENTO_PADRAO:
					return DEFAULT_MONITORING_SERVICE;
				case TipoServicoEnum.COMODATO_PADRAO:
					return DEFAULT_RENTAL_SERVICE;
				default:
					// Only Monitoramento and Comodato have a fixed text; any other type throws.
					throw new Exception("O tipo de serviço fornecido não possuim um texto padrão");
			}
		}

		/// <summary>
		/// Método responsável por converter e persistir as informações de um Serviço Mensal em formato de Planilha.
		/// </summary>
		/// <param name="serv">Campos da Planilha de um Serviço Mensal.</param>
		/// <param name="sprTableName">Path da Planilha</param>
		/// <param name="sprTableLine">Linha da Planilha</param>
		/// <returns>Retorna a mensagem de conversão e o valor do serviço.</returns>
		public static Tuple<string, decimal> ConvertServicosMensaisExcel(ServicoMensalExcel serv,
			string sprTableName, int sprTableLine, long codCliHistorico, bool permiteAtualizacao, long unidade, ClienteExcel cliente)
		{
			try
			{
				var codCli = Controller.SelectCodCliente(serv.COD_PESSOA_LEGADO, unidade, permiteAtualizacao,
					true).DefaultLong();
				var codSAd = GetServicosAdicionais(serv.DESCRICAO);
				var clienteUtilizaServico = Controller.ClienteUtilizaServicoDaPlanilha(codCli, codSAd);
				var servicoAdicional = Controller.CountServicosAdicionaisCliente(codCli.DefaultLong(), codSAd.DefaultLong()).Quantidade;
				var dataMinimaCadastro = Controller.ObterDataCadastroCliente(codCli.DefaultLong());
				var tipoServico = GetTipoServico(serv.DESCRICAO);

				// Operação para permitir a atualização de serviços mensais padrão(Monitoramento e Comodato) de clientes pré-existentes.
				if (tipoServico == TipoServicoEnum.MONITORAMENTO_PADRAO || tipoServico == TipoServicoEnum.COMODATO_PADRAO)
				{

					return Tuple.Create<string, decimal>(
					string.Format("Cliente: {0} - Serviço: {1}", serv.COD_PESSOA_LEGADO, GetTextoServicoPadrao(tipoServico)),
					serv.VALOR_MENSAL.DefaultDecimal());
				}

				// Monta SAd.
				var servCli = new ClientesServicosAdicionais();
				var servicoMensalHistorico = new ClientesHistoricoServicosAdicionais();

				var descricaoServ = serv.DESCRICAO;

				servCli.CodCliente = codCli;
				servCli.CodServico = codSAd;
				servCli.ValorServico = serv.VALOR_MENSAL.DefaultDecimal();
				servCli.DescontoTotal = serv.VALOR_DESCONTO.DefaultDecimal();
				servCli.CodMigracao = InfraController.IdMigracao.Item1;
				servCli.Manutencao = false;
				servCli.DataCadastro = serv.DATA_INICIO_SERVICO.DefaultDateTime(dataMinimaCadastro);
				servCli.Quantidade = serv.QUANTIDADE.DefaultLong(1);
				servCli.Observacoes = serv.OBSERVACOES;

				servicoMensalHistorico.CodServico = servCli.CodServico;
				servicoMensalHistorico.CodHistorico = codCliHistorico;


				if (Sessao.AdminConversor)
				{
					if (permiteAtualizacao)
					{
						if (clienteUtilizaServico)
						{
							Controller.PersistService(TabelasServiceEnum.ClientesServicosAdicionais, servCli, OperacaoDbEnum.Update,
								"CodCliente = @CodCliente And CodServiço = @CodServico");

						}
						else
						{
							// The existing service is first deleted using the client's previous
							// service code, then the row is inserted again under the spreadsheet's
							// service code.
							var servicoAnterior = Controller.ObterServicoCadastroCliente(codCli);
							// Atualiza o serviço sendo inserido para ser o cadastro genérico.
							servCli.CodServico = servicoAnterior.CodServico;
							servicoMensalHistorico.CodServico = servicoAnterior.CodServico;

							Controller.PersistService(TabelasServiceEnum.ClientesServicosAdicionais, servCli, OperacaoDbEnum.Delete,
							   "CodCliente = @CodCliente And CodServiço = @CodServico");

							// Atualiza o serviço sendo inserido para ser o serviço original e não o genérico.
							servCli.CodServico = codSAd;
							servicoMensalHistorico.CodServico = codSAd;

							Controller.PersistService(TabelasServiceEnum.ClientesServicosAdicionais, servCli, OperacaoDbEnum.Insert,
							   "CodCliente = @CodCliente And CodServiço = @CodServico");
						}
					}
					else
					{
						var codCliente = servCli.CodCliente.DefaultLong();
						var dadosAtuais = Controller.SelectCobrancaMensal(codCliente, servCli.CodServico);
						var servicoAdcCli = new ServicoAdicionalCli
						{
							CodCli = codCliente,
							CodServico = servCli.CodServico,
							ValorServico = servCli.ValorServico,
							Manutencao = servCli.Manutencao,
							Observacoes = servCli.Observacoes,
							DataCadastro = servCli.DataCadastro,
							Quantidade = servCli.Quantidade,
							DescontoTotal = servCli.DescontoTotal
						};

						// Zero means the client does not yet have this service, so it is inserted
						// instead of updated.
						if (Controller.SelectCodInternoServicoAdicional(codCliente, servCli.CodServico).CodServico == 0)
						{
							Controller.PersistService(TabelasServiceEnum.ClientesServicosAdicionais, servCli, OperacaoDbEnum.Insert,
									"CodCliente = @CodCliente And CodServiço = @CodServico");
						}
						else
						{
							Controller.UpdateServicoAdicionais(servicoAdcCli);
						}

						servicoMensalHistorico.ValorAnterior = dadosAtuais.ValorServico;
						// History values add the spreadsheet amounts to the current ones; with a
						// current 50.00 and a sheet value of 30.00, NovoValor is 80.00.
						servicoMensalHistorico.NovoValor = servicoMensalHistorico.ValorAnterior + servCli.ValorServico;
						servicoMensalHistorico.QuantidadeAnterior = dadosAtuais.Quantidade;
						servicoMensalHistorico.NovaQuantidade = servicoMensalHistorico.QuantidadeAnterior + servCli.Quantidade;
						servicoMensalHistorico.DescontoAnterior = dadosAtuais.ValorDesconto;
						servicoMensalHistorico.NovoDesconto = servicoMensalHistorico.DescontoAnterior + servCli.DescontoTotal;
					}
				}
				else
				{
					Controller.PersistService(TabelasServiceEnum.ClientesServicosAdicionais, servCli, OperacaoDbEnum.Update,
						"CodCliente = @CodCliente And CodServiço = @CodServico");
				}

				// History is written in every non-default branch, even when no update was applied.
				Controller.InsertDadosHistoricoServicosAdicionais(servicoMensalHistorico);

				return Tuple.Create<string, decimal>(
					string.Format("Cliente: {0} - Serviço: {1}", servCli.CodCliente, descricaoServ),
					servCli.ValorServico);
			}
			catch (Exception e)
			{
				throw new Exception(string.Format("Erro ao converter {0} Linha: {1}!\r\n{2}", sprTableName,
					sprTableLine, e.Message));
			}
		}

		public static long GetClienteHistorico(long codCli, string usuarioConversao, string motivo)
		{
			var hist = new ClienteHistorico();
			hist.CodCliente = codCli;
			hist.Usuario = usuarioConversao;
			hist.Data = DateTime.Now;
			hist.Motivo = motivo;
			return Controller.InsertDadosHistorico(hist).Cod;
		}

		public static void UpdateCliente(long codCli, long codCliHistorico, decimal vlrServicos, decimal vlrMonitoramentoPadrao,
			decimal vlrComodatoPadrao,
			decimal valoresAcumuladosServicosEMonitoramento, decimal valoresAcumuladosComodato, string usuarioConversao,
			string motivo,
			ClienteExcel cliente,
			bool permiteAtualizacao)
		{
			var dadosCliente = Controller.SelectDadosFaturamento(codCli);
			var valoresOriginais = ObterValoresOriginais(codCli, dadosCliente);
			var valoresNovos = CalcularNovosValores(valoresOriginais, vlrMonitoramentoPadrao, vlrComodatoPadrao, valoresAcumuladosServicosEMonitoramento, valoresAcumuladosComodato, permiteAtualizacao);

			Controller.UpdateValoresMensais(valoresNovos.Item1, valoresNovos.Item2, codCli);

			var hist = CriarHistoricoCliente(codCli, dadosCliente, valoresNovos, usuarioConversao, motivo);

			// Grouped clients carry no invoice value of their own; the amount moves to the master
			// client and this client's history records a zero new value.
			if (dadosCliente.ClienteMestre > 0)
			{
				AtualizarClienteMestre(dadosCliente.ClienteMestre, codCli, vlrServicos, vlrMonitoramentoPadrao, usuarioConversao);
				hist.NovoValor = 0;
			}
			else
			{
				hist.NovoValor = valoresNovos.Item3;
				Controller.UpdateClienteValorNf(hist.NovoValor, codCli);
			}
				
			Controller.InsertDadosHistorico(hist);
			// The same history object is reused and inserted several times, and its Motivo is
			// overwritten by each step before it is saved.
			AtualizarFaturamentoLote(codCli, dadosCliente.FaturaLote.DefaultBoolean(), valoresNovos.Item1, cliente, permiteAtualizacao, hist);

			if (dadosCliente.ClienteMestre > 0)
				hist.Motivo = $"INCLUSÃO/ALTERAÇÃO DE SERVIÇOS MENSAIS - VALOR DE NOTA DE R${(vlrServicos + vlrMonitoramentoPadrao):N2} ATRIBUÍDO AO CLIENTE {dadosCliente.ClienteMestre} AO QUAL ESTE É AGRUPADO - CONVERSÃO PLANILHA PADRÃO";
			else
				hist.Motivo = motivo;

			Controller.InsertDadosHistorico(hist);
		}

		private static (decimal, decimal) ObterValoresOriginais(long codCli, ServicoMensalDadosQueryResult dadosCliente)
		{
			// Only the first read per client is kept, so repeated updates in one run accumulate
			// from the original values instead of compounding.
			if (!ValorMensalOriginal.ContainsKey(codCli))
				ValorMensalOriginal.Add(codCli, dadosCliente.ValorMe);

			if (!ValorComodatoOriginal.ContainsKey(codCli))
				ValorComodatoOriginal.Add(codCli, dadosCliente.ValorComadato);

			return (ValorMensalOriginal[codCli], ValorComodatoOriginal[codCli]);
		}

		private static (decimal, decimal, decimal) CalcularNovosValores((decimal, decimal) valoresOriginais,
			decimal vlrMonitoramentoPadrao,
			decimal vlrComodatoPadrao,
			decimal valoresAcumuladosServicosEMonitoramento,
			decimal valoresAcumuladosComodato,
			bool permiteAtualizacao)
		{

			// When updating is allowed for an admin, the accumulated totals replace the stored
			// values instead of being added to the originals.
			if (Sessao.AdminConversor && permiteAtualizacao)
			{
				return (
					valoresAcumuladosServicosEMonitoramento,
					vlrComodatoPadrao,
					valoresAcumuladosServicosEMonitoramento);
			}
			else if (Sessao.AdminConversor && !permiteAtualizacao)
			{
				// With an original monthly value of 100, services of 40 and rental of 10, the new
				// rental is 10 plus the original rental, and the monthly value is 40 + 10 + 100 =
				// 150, which is also the invoice value.
				var novoComodato = valoresAcumuladosComodato + valoresOriginais.Item2;
				var novaMensalidade = valoresAcumuladosServicosEMonitoramento + valoresAcumuladosComodato + valoresOriginais.Item1;
				return (novaMensalidade, novoComodato, novaMensalidade);
			}
			else
			{
				return (vlrMonitoramentoPadrao, vlrComodatoPadrao, vlrMonitoramentoPadrao);
			}
		}

		private static ClienteHistorico CriarHistoricoCliente(long codCli, ServicoMensalDadosQueryResult dadosCliente,
			(decimal novaMensalidade, decimal novoComodato, decimal novoValorNf) valoresNovos,
			string usuarioConversao,
			string motivo)
		{
			return new ClienteHistorico()
			{
				CodCliente = codCli,
				ValorAnterior = dadosCliente.ValorNF,
				ValorAnteriorMensal = dadosCliente.ValorMe,
				NovoValorME = valoresNovos.novaMensalidade,
				ValorAnteriorComodato = dadosCliente.ValorComadato,
				NovoValorComodato = valoresNovos.novoComodato,
				Usuario = usuarioConversao,
				Data = DateTime.Now,
				Motivo = motivo
			};
		}

		private static void AtualizarClienteMestre(long codClienteMestre,
			long codClienteFilho,
			decimal vlrServicos,
			decimal vlrMonitoramentoPadrao,
			string usuarioConversao)
		{
			var dadosClienteMestre = Controller.SelectDadosFaturamento(codClienteMestre);

			// The master's invoice value, like the monthly value in its history, grows by services
			// plus monitoring.
			var vlrSerMonNaoDesconto = vlrServicos + vlrMonitoramentoPadrao;

			var historicoMestre = new ClienteHistorico()
			{
				CodCliente = codClienteMestre,
				Motivo = $"ALTERAÇÃO VALOR DE NOTA - INCLUÍDO O VALOR NF DE R${vlrSerMonNaoDesconto:N2} DEVIDO A ALTERAÇÃO DE VALOR MENSAL DO CLIENTE {codClienteFilho} AGRUPADO A ESTE CADASTRO - CONVERSÃO PLANILHA PADRÃO",
				ValorAnterior = dadosClienteMestre.ValorNF,
				ValorAnteriorMensal = dadosClienteMestre.ValorMe,
				NovoValorME = dadosClienteMestre.ValorMe + vlrSerMonNaoDesconto,
				NovoValor = dadosClienteMestre.ValorNF + vlrSerMonNaoDesconto,
				ValorAnteriorComodato = dadosClienteMestre.ValorComadato,
				NovoValorComodato = dadosClienteMestre.ValorComadato,
				Usuario = usuarioConversao,
				Data = DateTime.Now
			};

			Controller.UpdateClienteValorNf(historicoMestre.NovoValor, codClienteMestre);
			Controller.InsertDadosHistorico(historicoMestre);
		}

		private static void AtualizarFaturamentoLote(long codCli,
			bool faturaLoteAtual,
			decimal novoValorMe,
			ClienteExcel cliente,
			bool permiteAtualizacao,
			ClienteHistorico historico)
		{
			// The spreadsheet flag wins; otherwise batch billing is switched only when updating is
			// allowed, turned on for a positive monthly value and off at zero.
			if (cliente != null && Generic.SimNaoToBoolean(cliente.FATURA_EM_LOTE))
			{
				Controller.UpdateStatusFaturamentoLote(1, codCli);
				historico.Motivo = "FATURAMENTO EM LOTE ATIVADO - CONVERSÃO PLANILHA PADRÃO";
				Controller.InsertDadosHistorico(historico);
			}
			else if (permiteAtualizacao)
			{
				if (!faturaLoteAtual && novoValorMe > 0)
				{
					Controller.UpdateStatusFaturamentoLote(1, codCli);
					historico.Motivo = "FATURAMENTO EM LOTE ATIVADO - CONVERSÃO PLANILHA PADRÃO";
					Controller.InsertDadosHistorico(historico);
				}
				else if (novoValorMe == 0)
				{
					Controller.UpdateStatusFaturamentoLote(0, codCli);
					historico.Motivo = "FATURAMENTO EM LOTE DESATIVADO - CONVERSÃO PLANILHA PADRÃO";
					Controller.InsertDadosHistorico(historico);
				}
			}
		}

		/// <summary>
		/// Método responsável por converter as informações de um Serviço Adicional em formato de Planilha para coletar o Cod do Serviço Adicional no Banco de Dados.
		/// </summary>
		/// <param name="descServAd">Descrição do Serviço Adicional</param>
		/// <returns>Retorna o Código do Serviço Adicional</returns>
		private static long GetServicosAdicionais(string descServAd)
		{
			// inicializada com 0, caso não exista e falhe a inserção,
			long codSvAd = 0;
			try
			{
				// monitoramento padrão?
				if (descServAd == GetTextoServicoPadrao(TipoServicoEnum.MONITORAMENTO_PADRAO))
					return -1;

				// comodato padrão?
				if (descServAd == GetTextoServicoPadrao(TipoServicoEnum.COMODATO_PADRAO))
					return -3;

				// retornar o código atual da descrição.
				codSvAd = Controller.SelectCodInternoServicoAdicional(descServAd);
				if (codSvAd == 0)
				{
					// não existe, criar e retornar o código.
					Controller.InsertServicoAdicional(descServAd);
					// A failed insert leaves the code at 0 and returns it without an error.
					codSvAd = Controller.SelectCodInternoServicoAdicional(descServAd);
				}
			}
			catch (Exception e)
			{
				throw new Exception(
					"Erro ao cadastrar o Serviço Adicional: " +
					descServAd + "!\r\n" +
					e.Message);
			}
			return codSvAd;
		}

		#endregion
	}
}
