/*
 * Converts one spreadsheet vehicle row into a GRVeiculos record and keeps the owning client's
 * billing in step with it. ConvertVeiculosExcel builds the record and then either inserts it or,
 * when updates are allowed, hands it to UpdateVeiculosExcel. UpdateVeiculosExcel matches the
 * stored vehicle by plate and takes its previously counted value off its old client.
 * ValidacoesPosMigracao then ensures a Clientes GR row, logs a history entry and adds an active
 * vehicle's value through UpdateValorMeCliente. That method moves the invoice value to a master
 * client when the client is grouped under one.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using static Quamevik.ConversorPadrao.Application.Shared.AppExtension;
using static Quamevik.ConversorPadrao.Shared.Generic;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    #region VeiculosExcel
    public static class VeiculosExcel
    {
        /// <summary>
        /// Resolved from InfraController.Instancia on each access, so every call in this class goes
        /// through that shared instance.
        /// </summary>
        static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// permiteAtualizacao selects update-by-plate over insert, and is also passed to the client
        /// lookup. unidade only feeds that lookup, and integracao only decides whether the tracking
        /// code is kept.
        /// </summary>
        public static string ConvertVeiculosExcel(VeiculoExcel veic, string conversionUser,
            string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade,
            IntegracaoQueryResult integracao = null)
        {
            try
            {
                // Inclusao falls back to today's date and Exclusao to null when the sheet leaves
                // them empty. Monetary fields fall back to 0. A null PLACA fails at ToUpper and is
                // reported through the catch below.
                GRVeiculos v = new GRVeiculos
                {
                    Tipo = "P",
                    Observacoes = conversionUser,
                    CodVeiculoLegado = veic.COD_VEICULO_LEGADO,
                    Cliente = Controller.SelectCodCliente(
                        veic.COD_PESSOA_LEGADO,
                        unidade,
                        permiteAtualizacao,
                        true
                    ).DefaultString(""),
                    Placa = veic.PLACA.ToUpper(),
                    Ativo = SimNaoToBoolean(veic.VEICULO_ATIVO),
                    ObsVeiculo = veic.OBSERVACOES,
                    ValorVeiculo = veic.VALOR_VEICULO.DefaultDecimal(0),
                    Inclusao = veic.DATA_INCLUSAO.DefaultDateTime(DateTime.Now.Date),
                    Exclusao = veic.DATA_EXCLUSAO.DefaultDateTime(null),
                    Modelo = veic.MODELO,
                    Combustivel = veic.COMBUSTIVEL,
                    Ano = veic.ANO,
                    Cor = veic.COR,
                    Renavam = veic.RENAVAM,
                    Chassis = veic.CHASSIS,
                    TipoVeiculo = Controller.InsertDadosEntidades(veic.TIPO_VEICULO, 289, 0),
                    CodMigracao = InfraController.IdMigracao.Item1,
                    FulltrackCode = integracao != null && integracao.TipoIntegracao == TipoIntegracaoEnum.FullTrack ? veic.COD_RASTREAMENTO : null,
                    Convertido = true,
                    ValorLocacao = veic.VALOR_LOCACAO.DefaultDecimal(0),
                };
                // For an inactive vehicle the history text notes that the monthly value was left
                // unchanged, which matches the Ativo check in ValidacoesPosMigracao.
                string motivo = $"INCLUÍDO O VEÍCULO PLACA: {v.Placa} - VALOR: R${v.ValorVeiculo} - CONVERSÃO PLANILHA PADRÃO - ID LEGADO: {v.CodVeiculoLegado}";
                motivo += v.Ativo ? "" : " - **VALOR MENSAL DO CLIENTE NÃO FOI ALTERADO DEVIDO AO VEÍCULO TER SIDO CONVERTIDO INATIVO**";

                // On update the record is written by plate inside UpdateVeiculosExcel, after the
                // old client's value has been adjusted.
                if (permiteAtualizacao)
                    UpdateVeiculosExcel(v, conversionUser);
                else
                    Controller.PersistService(TabelasServiceEnum.GrVeiculos, v, OperacaoDbEnum.Insert);

                // This runs for both insert and update; on update UpdateVeiculosExcel has already
                // taken the stored value off, so an active vehicle's value is counted once.
                ValidacoesPosMigracao(v, conversionUser, motivo);

                // The returned summary uses the resolved client code, not the legacy person code
                // from the sheet.
                return $"Cliente: {v.Cliente} - Placa: {v.Placa}";
            }
            catch (Exception ex)
            {
                // Only the inner message is carried over, prefixed with the sheet name and row
                // number. The original exception is not attached as an inner exception.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{ex.Message}");
            }
        }

        //=== MÉTODOS PRIVADOS ===
        static void ValidacoesPosMigracao(GRVeiculos v, string conversionUser, string motivo)
        {
            // The Clientes GR row and the history entry are written before any value change, so
            // the history row records the client's values as they stood before this vehicle.
            InsertUpdateClientesGR(v.Cliente.DefaultLong(null));
            InsertClienteHistorico(v.Cliente.DefaultLong(null), conversionUser, motivo);

            // Inactive vehicles and zero values add nothing. For example, an active vehicle worth
            // 50 raises the monthly value by 50, while an inactive one leaves billing untouched.
            if (v.Ativo && v.ValorVeiculo > 0)
                UpdateValorMeCliente(v.Cliente.DefaultLong(null), v.ValorVeiculo, conversionUser, motivo);
        }

        /// <summary>
        /// Inserts the Clientes GR row only when ValidaExistenciaClienteGr reports none, so
        /// repeated rows for the same client do not duplicate it.
        /// </summary>
        static void InsertUpdateClientesGR(long codCli)
        {
            try
            {
                if (!Controller.ValidaExistenciaClienteGr(codCli))
                    Controller.InsertClienteGr(codCli);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao realizar Insert/Update na tabela Clientes GR!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adds vlrVeic to the client's monthly and invoice values, or subtracts it when reducao is
        /// true. Each change is logged as a history row. For example, with ValorMe 100, ValorNF 120
        /// and vlrVeic 50, an ungrouped client gets 150 and 170, and a reduction gives 50 and 70.
        /// </summary>
        static void UpdateValorMeCliente(long codCli, decimal vlrVeic, string usuarioConversao, string motivo, bool reducao = false)
        {
            try
            {
                ServicoMensalDadosQueryResult sm = Controller.SelectDadosFaturamento(codCli);
                decimal vlrMensal = 0;
                decimal vlrNotaFiscal = 0;
                if (!reducao)
                {
                    vlrMensal = sm.ValorMe + vlrVeic;
                    vlrNotaFiscal = sm.ValorNF + vlrVeic;
                }
                else
                {
                    // On reduction a stored zero stays zero instead of going negative. A nonzero
                    // value is still reduced by the full amount, even if it is smaller than
                    // vlrVeic.
                    vlrMensal = sm.ValorMe == 0 ? 0 : sm.ValorMe - vlrVeic;
                    vlrNotaFiscal = sm.ValorNF == 0 ? 0 : sm.ValorNF - vlrVeic;
                }

                // The invoice value is saved here because sm.ValorNF is overwritten in both
                // branches below, and the history row needs the value as it was read.
                decimal vlrNotaFiscalAnterior = sm.ValorNF;
                // A grouped client has its invoice value carried by the master client. In that
                // case the master's NF is shifted by vlrVeic, and the motivo parameter is replaced
                // with text that the client's history entry later builds on.
                if (sm.ClienteMestre > 0)
                {
                    ServicoMensalDadosQueryResult smMestre = Controller.SelectDadosFaturamento(sm.ClienteMestre);
                    if (!reducao)
                        motivo = $"ALTERAÇÃO VALOR DE NOTA - INCLUÍDO O VALOR NF DE R${vlrVeic} DEVIDO A ALTERAÇÃO DE VALOR MENSAL DO CLIENTE {codCli} AGRUPADO A ESTE CADASTRO - CONVERSÃO PLANILHA PADRÃO";
                    else
                        motivo = $"ALTERAÇÃO VALOR DE NOTA - REDUZIDO O VALOR NF DE R${vlrVeic} DEVIDO A ALTERAÇÃO DE VALOR MENSAL DO CLIENTE {codCli} AGRUPADO A ESTE CADASTRO - CONVERSÃO PLANILHA PADRÃO";

                    // The master's new NF is computed from its own stored NF, not from the grouped
                    // client's values. For example, a master NF of 300 with vlrVeic 50 becomes
                    // 350, or 250 on reduction.
                    Controller.UpdateClienteValorNf(reducao ? smMestre.ValorNF - vlrVeic : smMestre.ValorNF + vlrVeic, sm.ClienteMestre);

                    ClienteHistorico clHistMestre = new ClienteHistorico
                    {
                        CodCliente = sm.ClienteMestre,
                        Data = DateTime.Now,
                        Motivo = motivo,
                        Usuario = usuarioConversao,
                        ValorAnterior = smMestre.ValorNF,
                        ValorAnteriorComodato = smMestre.ValorComadato,
                        ValorAnteriorMensal = smMestre.ValorMe,
                        NovoValor = reducao ? smMestre.ValorNF - vlrVeic : smMestre.ValorNF + vlrVeic,
                        NovoValorComodato = smMestre.ValorComadato,
                        NovoValorME = smMestre.ValorMe,
                    };

                    Controller.InsertDadosHistorico(clHistMestre);

                    // The grouped client's own monthly value changes all the same.
                    Controller.UpdateClienteValorMe(vlrMensal, codCli);
                    sm.ValorNF = 0;
                }
                else
                {
                    // An ungrouped client also gets the new invoice value.
                    sm.ValorNF = vlrNotaFiscal;
                    Controller.UpdateClienteValorMe(vlrMensal, codCli);
                }

                // ValorAnteriorMensal reads sm.ValorMe, which is never modified, so it still holds
                // the monthly value as read. NovoValor takes the invoice value chosen in the
                // branch above.
                ClienteHistorico clHist = new ClienteHistorico
                {
                    CodCliente = codCli,
                    Data = DateTime.Now,
                    Motivo = motivo,
                    Usuario = usuarioConversao,
                    ValorAnterior = vlrNotaFiscalAnterior,
                    ValorAnteriorComodato = sm.ValorComadato,
                    ValorAnteriorMensal = sm.ValorMe,
                    NovoValor = sm.ValorNF,
                    NovoValorComodato = sm.ValorComadato,
                    NovoValorME = vlrMensal,
                };

                Controller.UpdateClienteValorNf(sm.ValorNF, codCli);

                // Batch billing is switched on when it was off and the new monthly value is
                // nonzero. It is switched off whenever the monthly value drops to exactly 0.
                if (!sm.FaturaLote.DefaultBoolean(false) && vlrMensal != 0)
                {
                    clHist.Motivo = "FATURAMENTO EM LOTE ATIVO - CONVERSÃO PLANILHA PADRÃO";
                    Controller.UpdateStatusFaturamentoLote(1, codCli);
                }
                else if (vlrMensal == 0)
                {
                    clHist.Motivo = "FATURAMENTO EM LOTE DESATIVADO - CONVERSÃO PLANILHA PADRÃO";
                    Controller.UpdateStatusFaturamentoLote(0, codCli);
                }

                // The final Motivo depends only on reducao and grouping, and for grouped clients
                // it names the master that received or lost the amount.
                if (!reducao)
                    clHist.Motivo = sm.ClienteMestre > 0 ?
                        $"{motivo} - VALOR DE NOTA DE R${vlrVeic} ATRIBUÍDO AO CLIENTE {sm.ClienteMestre} AO QUAL ESTE É AGRUPADO" :
                        motivo;
                else
                    clHist.Motivo = sm.ClienteMestre > 0 ?
                        $"{motivo} - VALOR DE NOTA DE R${vlrVeic} REDUZIDO AO CLIENTE {sm.ClienteMestre} AO QUAL ESTE É AGRUPADO" :
                        motivo;
                Controller.InsertDadosHistorico(clHist);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao realizar Update na tabela Clientes!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Records a history entry whose new values equal the previous ones, so it logs an event
        /// without a value change. It returns the Cod of the inserted row.
        /// </summary>
        static long InsertClienteHistorico(long codCli, string usuarioConversao, string motivo)
        {
            try
            {
                ClienteHistorico clHist = new ClienteHistorico();
                ServicoMensalDadosQueryResult d = Controller.SelectDadosFaturamento(codCli);
                clHist.CodCliente = codCli;
                clHist.Usuario = usuarioConversao;
                clHist.Data = DateTime.Now;
                clHist.Motivo = motivo;
                clHist.ValorAnterior = d.ValorNF;
                clHist.NovoValor = clHist.ValorAnterior;
                clHist.ValorAnteriorMensal = d.ValorMe;
                clHist.NovoValorME = clHist.ValorAnteriorMensal;
                clHist.ValorAnteriorComodato = d.ValorComadato;
                clHist.NovoValorComodato = clHist.ValorAnteriorComodato;
                return Controller.InsertDadosHistorico(clHist).Cod;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao realizar Insert na tabela ClientesHistórico!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Updates a vehicle matched by plate. If the plate belonged to another client, that client
        /// gets a history entry and has the stored vehicle value subtracted.
        /// </summary>
        static void UpdateVeiculosExcel(GRVeiculos v, string conversionUser)
        {
            // The plate is the match key for reading the stored vehicle, finding its internal code
            // and writing the update.
            string WhereClause = "Placa = @Placa";
            ValoresVeiculoQueryResult t = Controller.SelectValorVeiculo(v.Placa);
            // The stored value was counted on the stored client only when the stored vehicle was
            // active, so only then is it taken off again, before ValidacoesPosMigracao adds the
            // spreadsheet's value.
            bool valorContado = t.ValorVeiculo > 0 && Controller.CountVeiculos("Ativo = 1 And Placa = @Placa", new { v.Placa }) > 0;

            // A plate now assigned to a different client is treated as removed from the old
            // client. That client gets an exclusion history entry, a value reduction when the
            // value was counted, and its Clients GR row ensured.
            if (t.CodCliente != v.Cliente.DefaultLong(null))
            {
                string motivo = $"EXCLUÍDO O VEÍCULO PLACA: {v.Placa} - VALOR: R${t.ValorVeiculo} - CONVERSÃO PLANILHA PADRÃO - ID LEGADO: {v.CodVeiculoLegado}";

                InsertClienteHistorico(t.CodCliente, conversionUser, motivo);
                if (valorContado)
                    UpdateValorMeCliente(t.CodCliente, t.ValorVeiculo, conversionUser, motivo, true);
                InsertUpdateClientesGR(t.CodCliente);
            }
            else if (valorContado)
                UpdateValorMeCliente(t.CodCliente, t.ValorVeiculo, conversionUser, $"ALTERADO O VEÍCULO PLACA: {v.Placa} - VALOR ANTERIOR: R${t.ValorVeiculo} - CONVERSÃO PLANILHA PADRÃO - ID LEGADO: {v.CodVeiculoLegado}", true);
            // A change in rental or vehicle value is logged in ReajusteVeiculos with the stored
            // client and the previous values taken from t, not with the spreadsheet values.
            if (t.ValorLocacao != v.ValorLocacao || t.ValorVeiculo != v.ValorVeiculo)
            {
                ReajusteVeiculos r = new ReajusteVeiculos();
                r.CodCliente = t.CodCliente.DefaultString("");
                r.Planilha = Controller.SelectDadoEntidadeIncrement(16, true).DadoEntidade.DefaultLong(0);
                r.CodVeiculo = Controller.SelectCodInternoVeiculos(WhereClause, new { v.Placa }).DefaultString("");
                r.ValorMensal = t.ValorVeiculo;
                r.ValorLocacao = t.ValorLocacao;
                r.DataAlteracao = DateTime.Now;
                r.Usuario = conversionUser;
                Controller.PersistService(TabelasServiceEnum.ReajusteVeiculos, r, OperacaoDbEnum.Insert);
            }

            // The update is written last, so the lookups above still see the stored client and
            // values.
            Controller.PersistService(TabelasServiceEnum.GrVeiculos, v, OperacaoDbEnum.Update, WhereClause);
        }
    }
    #endregion
}
