/*
 * Converts one spreadsheet row into a receivable duplicate (ContasReceber) and its payment
 * movement. ConvertContasReceberExcel resolves the client, splits the paid amount into principal
 * and interest, and picks a sheet number. It then either inserts the row or updates it and logs an
 * adjustment. In both cases ValidacaoPosMigracao afterwards looks up the stored duplicate and
 * inserts an "Avulso" movement carrying the same debit and interest.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using System;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Enums;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ContasReceberExcel
    {
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Returns "Cliente: &lt;code&gt; - CR: &lt;number&gt; - &lt;installment&gt;";
        /// permiteAtualizacao switches between insert and update of an earlier conversion.
        /// </summary>
        public static string ConvertContasReceberExcel(Domain.Models.Excel.ContaReceberExcel drw, string conversionUser, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade)
        {
            try
            {
                // Debito is capped at the face value and any excess goes to Juros. For example,
                // 120 paid on 100 gives Debito 100 and Juros 20, and 80 paid gives 80 and 0. A
                // missing payment date becomes default(DateTime), and COD_BANCO is padded so "1"
                // becomes "001".
                var cr = new ContasReceber
                {
                    Convertido = true
                    , Operacao = "AvulsoCR"
                    , CodDuplicataLegado = drw.COD_DUPLICATA_LEGADO
                    , Cliente = Controller.SelectCodCliente(drw.COD_PESSOA_LEGADO.DefaultString(""), unidade, permiteAtualizacao, true).DefaultString("")
                    , Empresa = drw.EMPRESA.DefaultLong(null)
                    , DataEmissao = drw.DATA_EMISSAO.DefaultDateTime(null)
                    , Numero = drw.NUMERO_DUPLICATA
                    , Letra = drw.PARCELA.PadLeft(2, '0')
                    , Vencimento = drw.DATA_VENCIMENTO.DefaultDateTime(null)
                    , ValorDuplicata = drw.VALOR_DUPLICATA.DefaultDecimal(0)
                    , Debito = Math.Min(drw.VALOR_PAGO.DefaultDecimal(0), drw.VALOR_DUPLICATA.DefaultDecimal(0))
                    , Juros = drw.VALOR_PAGO.DefaultDecimal(0) > drw.VALOR_DUPLICATA.DefaultDecimal(0) ? drw.VALOR_PAGO.DefaultDecimal(0) - drw.VALOR_DUPLICATA.DefaultDecimal(0) : 0
                    , DataPagamento = drw.DATA_PAGAMENTO.DefaultDateTime(new DateTime())
                    , NossoNumero = drw.NOSSO_NUMERO
                    , VencimentoOriginal = drw.VENCIMENTO_ORIGINAL.DefaultDateTime(null)
                    , CentroResultados = drw.CENTRO_RESULTADOS.DefaultInt(43)
                    , Observacoes = drw.OBSERVACOES
                    , FormaPagamento = drw.FORMA_PAGAMENTO.DefaultInt(19)
                    , CodBancoLegado = drw.COD_BANCO.PadLeft(3, '0')
                    , AgenciaBancariaLegado = drw.AGENCIA_BANCARIA
                    , ContaBancariaLegado = drw.CONTA_BANCARIA
                    , CedenteBancarioLegado = drw.CEDENTE_BANCARIO
                    , BoletoLinhaDigitavel = drw.LINHA_DIGITAVEL
                    , BoletoCodigoBarras = drw.COD_BARRAS
                    , CodMigracao = InfraController.IdMigracao.Item1
                };
                // The invoice number mirrors the duplicate number, and the series is fixed to
                // "Avul".
                cr.NotaFiscal = cr.Numero;
                cr.Serie = "Avul";
                cr.Credito = cr.ValorDuplicata;
                // The balance is 0 once the debit covers the value. Otherwise it stays open only
                // without a payment date. For example, 100 with 30 paid and no date gives 70; with
                // a date it gives 0.
                cr.Saldo = cr.Debito >= cr.ValorDuplicata ? 0 : cr.DataPagamento == new DateTime() ? cr.ValorDuplicata - cr.Debito : 0;
                // Paid status depends only on whether a payment date was given, not on the amount.
                cr.Pago = cr.DataPagamento != new DateTime();
                // Reuses the sheet of the last receivable with this number and client when that
                // lookup is non-zero, otherwise takes a new number. The lookup runs a second time
                // to read the value it just tested.
                cr.Planilha = Controller.SelectPlanilhaUltimaDuplicataCR(drw.NUMERO_DUPLICATA, cr.Cliente) != 0 ? Controller.SelectPlanilhaUltimaDuplicataCR(drw.NUMERO_DUPLICATA, cr.Cliente) : Controller.SelectDadoEntidadeIncrement(16, true).DadoEntidade.DefaultLong(0);
                cr.Usuario = conversionUser;
                cr.Remessa = true;
                cr.BloquetoImpresso = true;
                cr.Agrupada = false;
                cr.EventosDuplicata = $"<CONVERTE {string.Format("{0:dd/MM/yyyy HH:mm:ss}", DateTime.Now)}> Duplicata gerada por Conversão Planilha Padrão\r\n";

                // The update path also logs an adjustment row, and the movement below is inserted
                // on both paths.
                if (permiteAtualizacao)
                {
                    UpdateContasReceberExcel(cr, conversionUser);
                }
                else
                {
                    Controller.PersistService(Domain.Enums.TabelasServiceEnum.ContasReceber, cr);
                }

                //Movimentação avulsa
                ValidacaoPosMigracao(cr);

                return "Cliente: " + cr.Cliente + " - CR: " + cr.Numero + " - " + cr.Letra;
            }
            catch (Exception excgen)
            {
                // Wraps any failure with the sheet name and row number for the migration log.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{excgen.Message}");
            }

        }

        /// <summary>
        /// Finds the stored receivable by user, sheet and installment, then inserts a movement
        /// dated at DataPagamento with Valor equal to Debito and the interest split off above.
        /// </summary>
        private static void ValidacaoPosMigracao(ContasReceber cr)
        {
            //Buscando o código da duplicata criada
            string whereDuplicata = "Usuário = @Usuario AND Planílha = @Planilha AND Letra = @Letra";
            // Finds the stored receivable by user, sheet number and installment to attach the
            // movement to it.
            var codDuplicata = Controller.SelectCodInternoDuplicata(whereDuplicata, new { Usuario = cr.Usuario, Planilha = cr.Planilha, Letra = cr.Letra }, true).Cod;

            //Construção da duplicatasDados referente a duplicata criada
            var insertContasMovimentoDto = new InsertContasMovimentoDto
            {
                DataMovimento = cr.DataPagamento
                ,
                Duplicata = codDuplicata
                ,
                FormaPgto = "Avulso"
                ,
                Juros = cr.Juros
                ,
                Valor = cr.Debito
                ,
                Usuario = cr.Usuario
                ,
                RecPag = "R"
                ,
                ObsBaixaAvulsa = "Movimento gerado por Conversão"
            };

            Controller.InsertContasMovimento(insertContasMovimentoDto);
        }

        /// <summary>
        /// Overwrites the row matched by legacy duplicate code and migration id, then records an
        /// adjustment marked RecPag "R".
        /// </summary>
        private static void UpdateContasReceberExcel(ContasReceber cr, string conversionUser)
        {
            string wherePlanilha = "CodDuplicataLegado = @CodDuplicataLegado AND CodMigracao = @CodMigracao";
            Controller.PersistService(Domain.Enums.TabelasServiceEnum.ContasReceber, cr, Domain.Enums.OperacaoDbEnum.Update, wherePlanilha);

            //Gerando ajuste referente a alteração dos dados
            var crAjuste = new ContasReceberAjustes();
            // Unlike the payables version, the adjusted duplicate is located by number,
            // installment and client instead of user and sheet.
            string whereDuplicata = "Número = @Numero And Letra = @Letra And Cliente = @Cliente";
            crAjuste.CodDuplicata = Controller.SelectCodInternoDuplicata(whereDuplicata, new { cr.Numero, cr.Letra, cr.Cliente }, true).Cod;
            crAjuste.Cliente = cr.Cliente;
            crAjuste.Empresa = cr.Empresa;
            crAjuste.Numero = cr.Numero;
            crAjuste.Letra = cr.Letra;
            crAjuste.RecPag = "R";
            crAjuste.DataAjuste = DateTime.Now;
            crAjuste.Ajuste = "Ajuste: " + conversionUser;
            crAjuste.Usuario = conversionUser;
            Controller.PersistService(TabelasServiceEnum.ContasReceberAjustes, crAjuste);
        }
    }
}
