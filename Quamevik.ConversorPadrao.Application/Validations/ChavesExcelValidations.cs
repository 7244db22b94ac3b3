/*
 * Checks one spreadsheet row of the key sheet and returns the problems it finds as
 * InconsistenciaExcel entries, where an empty list means the row passed. ValidateChavesExcel first
 * runs the generic schema check on four required columns, then adds the results of
 * BusinessRuleChaves. The business rules ask InfraController.Instancia about the client, the
 * monitoring company's integration and its digit count, and existing keys. They also use the
 * clients already read from the spreadsheet in DadosConverter. Both methods wrap any exception in
 * a new one whose message adds sheet or row context.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Extensions;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;
using System.Data;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class ChavesExcelValidations
    {
        /// <summary>
        /// Each access reads InfraController.Instancia again, so every query in this class goes
        /// through that shared instance.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;
        /// <summary>
        /// Extension on DataRow. countLine is the row number written into each inconsistency, while
        /// countLineTotal is only used in the error message of BusinessRuleChaves. Schema results
        /// come first in the returned list, followed by business-rule results.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateChavesExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, bool permiteAtualizacao, long unidade, DadosConverter dados)
        {
            List<InconsistenciaExcel> listInconsistencia = new List<InconsistenciaExcel>();

            try
            {
                #region Campos Obrigatórios
                // Each call passes the sheet column, the target table and field names, and the row
                // number, and the returned entries are appended in column order.
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["COD_PESSOA_LEGADO"].DefaultString(), sprTable, "COD_PESSOA_LEGADO", dbTable, "CodCliente", countLine, false, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["CHAVE"].DefaultString(), sprTable, "CHAVE", dbTable, "Chave", countLine, false, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["PARTICAO"].DefaultString(), sprTable, "PARTICAO", dbTable, "Partição", countLine, false, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["EMPRESA_SISTEMA_MONITORAMENTO"].DefaultString(), sprTable, "EMPRESA_SISTEMA_MONITORAMENTO", dbTable, "EmpresaSigma", countLine, false, false));
                #endregion

                // Business rules run even when the schema checks above already reported problems,
                // so a row can get both kinds of entry.
                listInconsistencia.AddRange(BusinessRuleChaves(drw, sprTable, countLine, countLineTotal, permiteAtualizacao, unidade, dados));

                return listInconsistencia;
            }
            catch (Exception ex)
            {
                // The new exception carries only the original message text, prefixed, so an error
                // from BusinessRuleChaves arrives here already prefixed with its sheet and row.
                throw new Exception("Erro validação Chaves\r\n" + ex.Message);
            }
        }


        /// <summary>
        /// Regras de Negócio
        /// </summary>
        /// <param name="drw"></param>
        /// <param name="sprTable"></param>
        /// <param name="countLine"></param>
        /// <returns></returns>
        private static List<InconsistenciaExcel> BusinessRuleChaves(DataRow drw, string sprTable, int countLine, int countLineTotal, bool permiteAtualizacao, long unidade, DadosConverter dados)
        {
            try
            {
                List<InconsistenciaExcel> listInconsistencia = new List<InconsistenciaExcel>();

                // A numeric partition is left-padded with zeros to three characters ("7" becomes
                // "007"; "1234" stays as is), and any other value is upper-cased ("a" becomes
                // "A"). This normalized value is what both key lookups below use.
                var particao = drw["PARTICAO"].DefaultString().IsNumeric() ? drw["PARTICAO"].DefaultString().PadLeft(3, '0') : drw["PARTICAO"].DefaultString().ToUpper();
                // ccliSrv stays empty when COD_PESSOA_LEGADO is blank, which later skips the whole
                // monitoring-integration block.
                var ccliSrv = "";
                int qtDigitos = 0;
                long codClienteChave = 0;
                bool pesquisaChaveGeral = false;

                var chave = drw["CHAVE"].DefaultString();
                var empSigma = drw["EMPRESA_SISTEMA_MONITORAMENTO"].DefaultString();

                if (drw["COD_PESSOA_LEGADO"].DefaultString() != "")
                {
                    var codCliLegado = drw["COD_PESSOA_LEGADO"].DefaultString();

                    // The client code found for the legacy code is kept in ccliSrv as a string and
                    // reused in the count below and in later messages.
                    ccliSrv = Controller.SelectCodCliente(codCliLegado, unidade, permiteAtualizacao).DefaultString();

                    var monit = dados.Cliente.Find(x => x.CodCliente == codCliLegado);

                    // An error is raised only when no client with that code is counted and the
                    // legacy code is also absent from the clients in dados.Cliente, so a client
                    // present only in the spreadsheet still passes.
                    if (Controller.CountClientesGeneric("CodCliente = @CodCliente", new { CodCliente = ccliSrv }) == 0 && monit == null)
                    {
                        // The message wording depends on the migration type: the Manual case names
                        // the looked-up code, and the other case names the legacy code and the
                        // migration's Item2.
                        if (InfraController.IdMigracao.Item1 == (long)EnumMigracoes.Manual)
                        {
                            listInconsistencia.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = "COD_PESSOA_LEGADO",
                                VALIDACAO = $"Cliente {ccliSrv} não existe na base do Service ou na Unidade {unidade}!"
                            });
                        }
                        else
                        {
                            listInconsistencia.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = "COD_PESSOA_LEGADO",
                                VALIDACAO = $"O cliente legado: {codCliLegado} não está cadastrado no Service, na Unidade {unidade}, não teve origem no sistema legado {InfraController.IdMigracao.Item2} ou não está informado na planilha CADASTRO_PESSOAS!"
                            });
                        }
                    }
                }
                // Key, normalized partition and company must not already exist together. This is
                // only an error when updates are not allowed, because with permiteAtualizacao the
                // row may update an existing key.
                if(Controller.CountClientesChave("Chave = @Chave AND Partição = @Particao AND EmpresaSigma = @EmpresaMonitoramento", new { Chave = chave, Particao = particao, EmpresaMonitoramento = empSigma }).DefaultLong() != 0 && !permiteAtualizacao)
                {
                    listInconsistencia.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        PLANILHA = sprTable,
                        COLUNA = $"CHAVE/PARTICAO",
                        VALIDACAO = $"Chave e Partição {chave}/{particao}, já está cadastrada no Service."
                    });
                }

                var empresaSigma = drw["EMPRESA_SISTEMA_MONITORAMENTO"].DefaultString();

                // Buscar Quantidade de Dígitos configurados para Integração de Monitoramento
                if (!string.IsNullOrEmpty(ccliSrv))
                {
                    // The company is recognised by either IdSigma or ParceiraIris, in the Service
                    // and in the unit.
                    if (Controller.CountConexaoSigma("IdSigma = @IdSigma", new { IdSigma = empresaSigma }) > 0 || Controller.CountConexaoSigma("ParceiraIris = @IdParceira", new { IdParceira = empresaSigma }) > 0)
                    {
                        // With unidade at zero or below, the per-unit check is skipped, no error
                        // is added and qtDigitos stays 0.
                        if (unidade > 0)
                        {
                            // The unit-level count accepts the company under either column,
                            // matching the two global counts just above.
                            if (Controller.CountConexaoSigma("(IdSigma = @IdSigma OR ParceiraIris = @IdSigma) AND Unidade = @Unidade", new { IdSigma = empresaSigma, Unidade = unidade }) > 0)
                            {
                                qtDigitos = Controller.SelectDigitosSigma(empresaSigma, unidade);
                            }
                            else
                            {
                                listInconsistencia.Add(new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    PLANILHA = sprTable,
                                    COLUNA = $"EMPRESA_SISTEMA_MONITORAMENTO",
                                    VALIDACAO = $"Não existe Integração Monitoramento com a Empresa {empresaSigma} na Unidade {unidade} do Cliente {ccliSrv}!"
                                });
                            }
                        }
                    }
                    else
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            PLANILHA = sprTable,
                            COLUNA = $"EMPRESA_SISTEMA_MONITORAMENTO",
                            VALIDACAO = $"Não existe Integração Monitoramento com a Empresa {empresaSigma} no Service!"
                        });
                    }
                }
                // qtDigitos 0 means no digit limit was found, so no length check applies. For
                // example, with 4 digits configured, the key "12345" (length 5) is reported.
                if (qtDigitos > 0)
                {
                    if (drw["CHAVE"].DefaultString().Length > qtDigitos)
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            PLANILHA = sprTable,
                            COLUNA = $"CHAVE",
                            VALIDACAO = $"Está configurada a quantidade máxima de {qtDigitos} dígitos para Chave nesta Integração de Monitoramento!"
                        });
                    }
                }

                // Parametro para pesquisa de chave de todas as unidades
                pesquisaChaveGeral = Controller.SelectPesquisaChaveGeral(unidade);
                // The setting read for the unit decides whether the existing-key lookup is
                // unit-wide or across all units; only the unit-specific branch passes unidade.
                if(pesquisaChaveGeral)
                {
                    // The key is left-padded with zeros to qtDigitos before lookup: with 4 digits,
                    // "12" becomes "0012". With qtDigitos 0, or a key already as long, it is
                    // unchanged. The company value is converted with DefaultLong(0) for the
                    // lookup.
                    codClienteChave = Controller.SelectCodClienteChave(drw["CHAVE"].DefaultString().PadLeft(qtDigitos, '0'), particao, empresaSigma.DefaultLong(0), pesquisaChaveGeral);
                }
                else
                {
                    codClienteChave = Controller.SelectCodClienteChave(drw["CHAVE"].DefaultString().PadLeft(qtDigitos, '0'), particao, empresaSigma.DefaultLong(0), pesquisaChaveGeral, unidade);
                }

                // A positive client code means the padded key is already linked to a client. This
                // is reported only when updates are not allowed.
                if (codClienteChave > 0)
                {
                    long empFantasia = Controller.SelectClienteEmpresa(codClienteChave);
                    // The message names the client's company when the lookup returns a positive
                    // value, and falls back to the unit otherwise.
                    string msgEmpresa = empFantasia > 0 ? $"Empresa: {empFantasia}" : $"Unidade: {unidade}";

                    if(!permiteAtualizacao)
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            PLANILHA = sprTable,
                            COLUNA = $"CHAVE",
                            VALIDACAO = $"A Chave '{empSigma}-{drw["CHAVE"].DefaultString().PadLeft(qtDigitos, '0')}/{particao}' já está vinculada ao Cliente: {codClienteChave} - na mesma unidade [{unidade}] - {msgEmpresa}"
                        });
                    }                   
                }

                return listInconsistencia;
            }
            catch (Exception ex)
            {
                // Uses countLineTotal, not countLine, so this message may show a different row
                // number than the entries do.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{ex.Message}");
            }
        }

    }
}
