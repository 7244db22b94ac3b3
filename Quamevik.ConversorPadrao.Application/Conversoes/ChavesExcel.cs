/*
 * Converts one spreadsheet row into a monitoring key for a client. It pads the key and partition,
 * resolves the client code, writes the key and a client history entry, then appends the key to the
 * client's stored key list. The key record is written by Update, matched on key and partition,
 * when updates are allowed, and by Insert otherwise; the history entry is inserted in both cases.
 * The list update runs only after both writes succeed, because it reads the client's current list
 * back from the database.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ChavesExcel
    {
        static InfraController Controller => InfraController.Instancia;

        /// <summary>
        ///     Gera Insert's nas tabelas de chaves(GRClientesCHaves)
        /// </summary>
        public static string ConvertChavesExcel(ChaveExcel drw, string conversionUser, string sprTableName,
            int sprTableLine, bool permiteAtualizacao, long unidade)
        {
            try
            {
                string particao = drw.PARTICAO;
                // Left-pads to four characters, e.g. "12" becomes "0012"; a key already four or
                // more characters long is kept as it is.
                string chave = drw.CHAVE.PadLeft(4, '0');

                // Only numeric partitions are padded to three digits, e.g. "1" becomes "001",
                // while a partition such as "A" stays unchanged.
                if (Generic.IsNumeric(particao)) particao = particao.PadLeft(3, '0');

                Chaves chaveCliente = new Chaves
                {
                    CodCliente = Controller
                        .SelectCodCliente(drw.COD_PESSOA_LEGADO, unidade, permiteAtualizacao, true).DefaultString(""),
                    Chave = chave,
                    Particao = particao,
                    EmpresaSigma = drw.EMPRESA_SISTEMA_MONITORAMENTO.DefaultLong(),
                    CodMigracao = InfraController.IdMigracao.Item1
                };

                // The history reason quotes the key as company-key/partition, e.g. company 5, key
                // "0012" and partition "001" give "5-0012/001".
                ClientesHistorico clientesHistorico = new ClientesHistorico
                {
                    CodCliente = chaveCliente.CodCliente,
                    Usuario = conversionUser,
                    Data = DateTime.Now,
                    Motivo =
                        $"INCLUÍDA A CHAVE DE MONITORAMENTO: " +
                        $"'{chaveCliente.EmpresaSigma}-{chaveCliente.Chave}/{chaveCliente.Particao}' - CONVERSÃO PLANILHA PADRÃO"
                };

                #region Valida permissão de Update

                if (permiteAtualizacao)
                {
                    string criteria = "Chave = @Chave And Partição = @Particao";
                    Controller.PersistService(TabelasServiceEnum.Chaves, chaveCliente,
                        OperacaoDbEnum.Update, criteria);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, clientesHistorico,
                        OperacaoDbEnum.Insert);
                }
                else
                {
                    Controller.PersistService(TabelasServiceEnum.Chaves, chaveCliente, OperacaoDbEnum.Insert);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, clientesHistorico,
                        OperacaoDbEnum.Insert);
                }

                #endregion

                ValidacaoPosConversao(chaveCliente);

                return
                    $"Cliente: {chaveCliente.CodCliente} - Chave: {chaveCliente.EmpresaSigma}-{chaveCliente.Chave}/{chaveCliente.Particao}";
            }
            catch (Exception e)
            {
                // Wraps any failure with the sheet name and row number; only the inner message is
                // kept, not its exception type or stack trace.
                throw new Exception($"Erro ao converter {sprTableName} Linha: {sprTableLine}!\r\n{e.Message}");
            }
        }

        private static void ValidacaoPosConversao(Chaves chave)
        {
            var res = Controller.ListaChaves(chave.CodCliente.DefaultLong());

            string chList = res.Lista;

            // Appends the key with a slash separator: an empty list becomes "0012", and "0001"
            // becomes "0001/0012". The key was already padded by the caller, so the pad here
            // leaves it unchanged.
            chList = chList.Equals("") ? $"{chave.Chave.PadLeft(4, '0')}" : $"{chList}/{chave.Chave.PadLeft(4, '0')}";
       
            Controller.UpdateListaChaves(new Domain.Dtos.UpdateChaveList { ChaveList = chList, CodCliente = chave.CodCliente.DefaultLong() });
        }
    }
}
