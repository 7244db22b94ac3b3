/*
 * Converts one spreadsheet row into a payable duplicate (ContasPagar) and its payment movement.
 * ConvertContasPagarExcel resolves the supplier and sheet number, derives balance and paid status
 * from the payment date, then either inserts the row or updates it and logs an adjustment. Either
 * way, ValidacaoPosMigracao then finds the stored duplicate by user, sheet and installment and
 * inserts an "Avulso" movement for it.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Models;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ContasPagarExcel
    {
        private static InfraController Controller => InfraController.Instancia;
        private static SessaoUsuario Sessao => SessaoUsuario.Instancia;

        public static string ConvertContasPagarExcel(Domain.Models.Excel.ContaPagarExcel drw, string conversionUser, string sprTableName, int sprTableLine, long numCP, bool permiteAtualizacao, long unidade)
        {
            try
            {
                // The legacy person code is resolved to a local client code, which is stored as
                // the supplier, and a missing result becomes "".
                var cliente = Controller.SelectCodCliente(drw.COD_PESSOA_LEGADO, unidade, permiteAtualizacao, true).DefaultString("");
                // Reuses the sheet number of the last duplicate with this number and supplier, so
                // installments stay on one sheet. Otherwise, when it is 0, a new number comes from
                // SelectDadoEntidadeIncrement. PARCELA is left-padded, so "1" becomes "01".
                var codPlanPay = Controller.SelectPlanilhaUltimaDuplicataCP(drw.NUMERO_DUPLICATA, cliente);
                var cp = new ContasPagar
                {
                    Convertido = true
                    , Operacao = "AvulsoCP"
                    , CodDuplicataLegado = drw.COD_DUPLICATA_LEGADO
                    , Fornecedor = cliente
                    , Empresa = drw.EMPRESA.DefaultLong(null)
                    , DataEmissao = drw.DATA_EMISSAO.DefaultDateTime(null)
                    , Numero = drw.NUMERO_DUPLICATA
                    , Letra = drw.PARCELA.PadLeft(2, '0')
                    , Vencimento = drw.DATA_VENCIMENTO.DefaultDateTime(null)
                    , ValorDuplicata = drw.VALOR_DUPLICATA.DefaultDecimal(0)
                    , Debito = drw.VALOR_PAGO.DefaultDecimal(0)
                    , DataPagamento = drw.DATA_PAGAMENTO.DefaultDateTime(null)
                    , CentroResultados = drw.CENTRO_RESULTADOS.DefaultInt(191)
                    , Observacoes = drw.OBSERVACOES
                    , FormaPagamento = drw.FORMA_PAGAMENTO.DefaultInt(19)
                    , CodMigracao = InfraController.IdMigracao.Item1
                    , NotaFiscal = drw.NUMERO_DUPLICATA.DefaultDecimal(0)
                    , Serie = "Avul"
                    , Planilha = codPlanPay != 0 ? codPlanPay : Controller.SelectDadoEntidadeIncrement(16, true).DadoEntidade.DefaultLong(0)
                    , Usuario = conversionUser
                    , Remessa = true
                    , Agrupada = false
                    , NumCP = numCP
                    , EventosDuplicata = $"<CONVERTE {string.Format("{0:dd/MM/yyyy HH:mm:ss}", DateTime.Now)}> Duplicata gerada por Conversão Planilha Padrão\r\n"
                    , VencimentoOriginal = drw.VENCIMENTO_ORIGINAL.DefaultDateTime(null)
                };
                cp.Credito = cp.ValorDuplicata;
                // The balance is open only when the paid amount differs and there is no payment
                // date. For example, a value of 100 with 30 paid and DataPagamento at
                // default(DateTime) gives 70; with a date set it gives 0.
                cp.Saldo = cp.ValorDuplicata != cp.Debito && cp.DataPagamento == new DateTime() ? cp.ValorDuplicata - cp.Debito : 0;
                cp.Pago = cp.DataPagamento != new DateTime();

                // When updating, the row is matched by legacy duplicate code and migration id, not
                // inserted.
                if (permiteAtualizacao)
                {
                    UpdateContasPagarExcel(cp, conversionUser);
                } 
                else
                {
                    Controller.PersistService(Domain.Enums.TabelasServiceEnum.ContasPagar, cp);
                }

                //Movimentação avulsa
                ValidacaoPosMigracao(cp);

                // Returns a summary with supplier, number and installment for the migration log.
                return "Fornecedor: " + cp.Fornecedor + " - CR: " + cp.Numero + " - " + cp.Letra;
            }
            catch (Exception excgen)
            {
                // Any failure is rethrown with the sheet name and row number so the failing line
                // can be located.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{excgen.Message}");
            }
        }

        /// <summary>
        /// Juros is the paid amount minus the face value whenever anything was paid. For example,
        /// 110 paid on 100 gives 10, 80 paid gives -20, and 0 paid gives 0. This movement is
        /// inserted after both inserts and updates.
        /// </summary>
        private static void ValidacaoPosMigracao(ContasPagar cp)
        {
            //Buscando o código da duplicata criada
            string whereDuplicata = "Usuário = @Usuario AND Planílha = @Planilha AND Letra = @Letra";
            // Looks up the stored row by user, sheet number and installment, as the installments
            // of one duplicate share the sheet number.
            var codDuplicata = Controller.SelectCodInternoDuplicata(whereDuplicata, new { Usuario = cp.Usuario, Planilha = cp.Planilha, Letra = cp.Letra }, false).Cod;

            //Construção da duplicatasDados referente a duplicata criada
            var insertContasMovimentoDto = new InsertContasMovimentoDto
            {
                DataMovimento = cp.DataPagamento
                ,
                Duplicata = codDuplicata
                ,
                FormaPgto = "Avulso"
                ,
                Juros = cp.Debito != 0 ? cp.Debito - cp.ValorDuplicata : 0
                ,
                Valor = cp.Debito
                ,
                Usuario = cp.Usuario
                ,
                RecPag = "P"
                ,
                ObsBaixaAvulsa = "Movimento gerado por Conversão"
            };

            // The movement uses DataPagamento as its date even when no payment date was given.
            Controller.InsertContasMovimento(insertContasMovimentoDto);
        }

        /// <summary>
        /// Overwrites the stored payable, then writes a ContasReceberAjustes row marked RecPag "P".
        /// The row points at the duplicate found by user, sheet and installment.
        /// </summary>
        public static void UpdateContasPagarExcel(ContasPagar cp, string conversionUser)
        {
            string wherePlanilha = "CodDuplicataLegado = @CodDuplicataLegado AND CodMigracao = @CodMigracao";
            Controller.PersistService(Domain.Enums.TabelasServiceEnum.ContasPagar, cp, Domain.Enums.OperacaoDbEnum.Update, wherePlanilha);

            //Gerando ajuste referente a alteração dos dados
            var cpAjuste = new ContasReceberAjustes();
            string whereDuplicata = "Usuário = @Usuario AND Planílha = @Planilha AND Letra = @Letra";
            // Expects the updated row to still carry the same user, sheet and installment as cp
            // for this lookup to find it.
            cpAjuste.CodDuplicata = Controller.SelectCodInternoDuplicata(whereDuplicata, new { cp.Usuario, cp.Planilha, cp.Letra }, false).Cod;
            cpAjuste.Cliente = cp.Fornecedor;
            cpAjuste.Empresa = cp.Empresa;
            cpAjuste.Numero = cp.Numero;
            cpAjuste.Letra = cp.Letra;
            cpAjuste.RecPag = "P";
            cpAjuste.DataAjuste = DateTime.Now;
            cpAjuste.Ajuste = "Ajuste: " + conversionUser;
            cpAjuste.Usuario = conversionUser;
            Controller.PersistService(Domain.Enums.TabelasServiceEnum.ContasReceberAjustes, cpAjuste);
        }
    }
}
