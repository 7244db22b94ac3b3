/*
 * Converts one spreadsheet row of an installed product into a CorrigeLocados record that links a
 * migrated customer to a migrated product. Both internal codes are looked up from their legacy
 * codes in the given unit before the record is built. With permiteAtualizacao set, the row updates
 * the existing record for that customer and product pair instead of inserting a new one.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ProdutosInstaladosExcel
    {
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Returns "Cliente: x - Produto: y" for the log; a blank quantity becomes 0 and an
        /// unreadable install date becomes today.
        /// </summary>
        public static string ConvertProdutosInstaladosExcel(ProdutoInstaladosExcel drw, string conversionUser, string sprTableName, int sprTableLine, bool permiteAtualizacao, long unidade)
        {
            try
            {
                var codCliente = Controller.SelectCodCliente(drw.COD_PESSOA_LEGADO, unidade, permiteAtualizacao).DefaultString();
                var codProduto = Controller.SelectCodProduto(drw.COD_PRODUTO_LEGADO, unidade, permiteAtualizacao);

                var produtosInstalados = new CorrigeLocados()
                {
                    CodCliente = codCliente,
                    CodProduto = codProduto,
                    Quantidade = drw.QUANTIDADE.DefaultDecimal(0),
                    Data = drw.DATA_INSTALACAO.DefaultDateTime(DateTime.Now.Date),
                    Responsavel = conversionUser,
                    Modalidade = drw.MODALIDADE,
                    CodMigracao = InfraController.IdMigracao.Item1
                };

                // The update filter matches both the product and the customer code, so only that
                // exact pair is overwritten.
                if (permiteAtualizacao)
                    Controller.PersistService(TabelasServiceEnum.CorrigeLocados, produtosInstalados, OperacaoDbEnum.Update, "CodProduto = @CodProduto And CodCliente = @CodCliente");
                else
                    Controller.PersistService(TabelasServiceEnum.CorrigeLocados, produtosInstalados);
                
                return  $"Cliente: {produtosInstalados.CodCliente} - Produto: {produtosInstalados.CodProduto}";
            }
            catch (Exception e)
            {
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }
    }
}
