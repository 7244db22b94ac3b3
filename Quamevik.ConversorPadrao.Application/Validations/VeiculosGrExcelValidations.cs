/*
 * Checks one vehicle row of the Excel sheet and returns every problem found as InconsistenciaExcel
 * entries; an empty list means the row passed. Column-format checks run first through
 * SchemaValidation. Business rules follow, and they look up customers and vehicles in the database
 * through the InfraController singleton. They also look at the whole sheet table for duplicate
 * plates and at the customer data already loaded in DadosConverter. Any exception is rethrown as a
 * new Exception carrying the sheet name and line.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class VeiculosGrExcelValidations
    {
        /// <summary>
        /// Reads InfraController.Instancia on every access, so the rules below always use the
        /// current singleton for their database counts.
        /// </summary>
        static InfraController Controller { get => InfraController.Instancia; }

        /// <summary>
        /// Valida campos padrões da Planilha Excel
        /// </summary>
        /// <param name="drw">Linha de Dados da Planilha do Excel</param>
        /// <param name="sprTable">Nome da Planilha do Excel</param>
        /// <param name="dbTable">Nome da Tabela do Banco de Dados</param>
        /// <param name="countLine">Contador de Linhas</param>
        /// <param name="countLineTotal">Contador de Linhas Total</param>
        /// <returns></returns>
        public static List<InconsistenciaExcel> ValidateVeiculosGrExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, DataTable dt, bool permiteAtualizacao, long unidade, DadosConverter dados, DataTable veiculos, DataTable clientes)
        {
            // Findings from every check are added here, so one bad row can produce several
            // entries.
            var inconsistencia = new List<InconsistenciaExcel>();
            try
            {
                //Padrões Gerais (Schema)
                inconsistencia.AddRange(drw["COD_VEICULO_LEGADO"].DefaultString().SchemaValidation(sprTable, "COD_VEICULO_LEGADO", dbTable, "CodVeiculoLegado", countLine));
                inconsistencia.AddRange(drw["COD_PESSOA_LEGADO"].DefaultString().SchemaValidation(sprTable, "COD_PESSOA", dbTable, "Cliente", countLine));
                inconsistencia.AddRange(drw["PLACA"].DefaultString().SchemaValidation(sprTable, "PLACA", dbTable, "Placa", countLine));
                inconsistencia.AddRange(drw["VEICULO_ATIVO"].DefaultString().SchemaValidation(sprTable, "VEICULO_ATIVO", dbTable, "Ativo", countLine));
                // Some columns pass an extra true argument to SchemaValidation, and TIPO_VEICULO
                // passes two; the meaning of these flags lives in SchemaValidation.
                inconsistencia.AddRange(drw["OBSERVACOES"].DefaultString().SchemaValidation(sprTable, "OBSERVACOES", dbTable, "ObsVeículo", countLine, true));
                inconsistencia.AddRange(drw["VALOR_VEICULO"].DefaultString().SchemaValidation(sprTable, "VALOR_VEICULO", dbTable, "ValorVeículo", countLine));
                inconsistencia.AddRange(drw["DATA_INCLUSAO"].DefaultString().SchemaValidation(sprTable, "DATA_INCLUSAO", dbTable, "Inclusão", countLine, true));
                inconsistencia.AddRange(drw["DATA_EXCLUSAO"].DefaultString().SchemaValidation(sprTable, "DATA_EXCLUSAO", dbTable, "Exclusão", countLine, true));
                inconsistencia.AddRange(drw["MODELO"].DefaultString().SchemaValidation(sprTable, "MODELO", dbTable, "Modelo", countLine));
                inconsistencia.AddRange(drw["COMBUSTIVEL"].DefaultString().SchemaValidation(sprTable, "COMBUSTIVEL", dbTable, "Combustível", countLine, true));
                inconsistencia.AddRange(drw["ANO"].DefaultString().SchemaValidation(sprTable, "ANO", dbTable, "Ano", countLine, true));
                inconsistencia.AddRange(drw["COR"].DefaultString().SchemaValidation(sprTable, "COR", dbTable, "Cor", countLine, true));
                inconsistencia.AddRange(drw["RENAVAM"].DefaultString().SchemaValidation(sprTable, "RENAVAM", dbTable, "Renavam", countLine, true));
                inconsistencia.AddRange(drw["CHASSIS"].DefaultString().SchemaValidation(sprTable, "CHASSIS", dbTable, "Chassis", countLine, true));
                inconsistencia.AddRange(drw["TIPO_VEICULO"].DefaultString().SchemaValidation(sprTable, "TIPO_VEICULOS", dbTable, "TipoVeículo", countLine, true, true));

                //Regras de Negócio Gerais
                inconsistencia.AddRange(drw.BusinessRuleVeiculosGr(sprTable, countLine, countLineTotal, dt, permiteAtualizacao, unidade, dados, veiculos, clientes));

                return inconsistencia;
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is carried into the new one; its type
                // and stack trace are not.
                throw new Exception($"Erro validação Veículos Rastreados\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Valida campos com regras de Negócio na Planilha Excel de Veículos GR
        /// </summary>
        /// <param name="drw">Linha de Dados da Planilha do Excel</param>
        /// <param name="sprTable">Nome da Planilha do Excel</param>
        /// <param name="countLine">Contador de Linhas</param>
        /// <param name="countLineTotal">Contador de Linhas total para mostrar em caso de Excessão</param>
        /// <returns></returns>
        private static List<InconsistenciaExcel> BusinessRuleVeiculosGr(this DataRow drw, string sprTable, int countLine, int countLineTotal, DataTable dtVeicGR, bool permiteAtualizacao, long unidade, DadosConverter dados, DataTable veiculos, DataTable clientes)
        {
            try
            {
                // Each call starts a fresh list, which the caller merges into its own.
                var inconsistencia = new List<InconsistenciaExcel>();

                var placa = drw["PLACA"].DefaultString();
                var combustivel = drw["COMBUSTIVEL"].DefaultString();
                var ano = drw["ANO"].DefaultString();
                var codigoVeiculoLegado = drw["COD_VEICULO_LEGADO"].DefaultString();
                // The row is active only when VEICULO_ATIVO is "SIM" in any letter case. "sim"
                // gives true, while "1", "S" or an empty cell give false.
                var ativo = drw["VEICULO_ATIVO"].DefaultString().ToUpper().Equals("SIM");

                // Customer checks are skipped entirely when the row has no legacy customer code.
                if (drw["COD_PESSOA_LEGADO"].DefaultString() != "")
                {
                    var codCliLegado = drw["COD_PESSOA_LEGADO"].DefaultString();

                    // Translates the legacy customer code into the service's customer code for
                    // this unit. DefaultString turns the result into a string for the queries
                    // below.
                    var codCli = Controller.SelectCodCliente(codCliLegado, unidade, permiteAtualizacao, true).DefaultString();

                    // A customer that is not yet in the database still counts if it appears in the
                    // customer data loaded from the sheet, matched by CodCliente against the
                    // legacy code.
                    var checkCliInPlanilha = dados.Cliente.Find(x => x.CodCliente == codCliLegado);

                    // The customer is accepted when either the database count or the sheet lookup
                    // finds it.
                    if (Controller.CountClientesGeneric("CodCliente = @CodCli", new { CodCli = codCli }) > 0 || checkCliInPlanilha != null)
                    {
                        // The duplicate check on the legacy vehicle code runs only when updates
                        // are not allowed. When they are allowed, an existing vehicle is not
                        // reported.
                        if (codigoVeiculoLegado != "" && !permiteAtualizacao)
                        {
                            // Counts vehicles of the same customer that already have this legacy
                            // code; any match adds an error on COD_VEICULO_LEGADO.
                            if (Controller.CountVeiculos("Cliente = @CodCli And CodVeiculoLegado = @CodVeiculoLegado", new { CodCli = codCli, CodVeiculoLegado = codigoVeiculoLegado }) > 0)
                            {
                                inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_VEICULO_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Já existe um Veículo do Cliente: {codCli} com o Código Veículo Legado: {codigoVeiculoLegado} no Service!" });
                            }
                        }
                    }
                    else
                    {
                        // The message depends on the migration type. A manual migration gets the
                        // short text, and any other type also mentions the legacy origin and the
                        // CADASTRO_PESSOAS sheet.
                        if (InfraController.IdMigracao.Item1 == (int)EnumMigracoes.Manual)
                        {
                            inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Cliente: {codCliLegado} não está cadastrado no Service, na Unidade {unidade}!" });

                        }
                        else inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COD_PESSOA_LEGADO", PLANILHA = sprTable, VALIDACAO = $"Cliente: {codCliLegado} não está cadastrado no Service, na Unidade {unidade}, não teve origem no sistema legado {InfraController.IdMigracao} ou não está informado na planilha CADASTRO_PESSOAS!" });
                    }
                }

                // The non-short-circuit & evaluates both bool operands but gives the same result
                // as &&. Plate uniqueness is checked only for active rows that have a plate.
                if (placa != "" & ativo)
                {
                    #region Checar Placa sera única
                    /*Check se já existe algum Veículo ativo com a placa informada!*/
                    if (!permiteAtualizacao && Controller.CountVeiculos("Ativo = 1 And Placa = @Placa", new { Placa = placa }) != 0)
                    {
                        inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "PLACA", PLANILHA = sprTable, VALIDACAO = "Já existe um Veículo ativo com a Placa: " + placa + " cadastrado no Service!" });
                    }

                    /*Check se já existe Placa de Veículo dentro da Planilha de Veículos na mesma Unidade!*/
                    var rows = dtVeicGR.Select("Convert(PLACA, 'System.String') = '" + placa.Replace("'", "''") + "' And VEICULO_ATIVO = 'SIM'");
                    // Single quotes in the plate are doubled so that the DataTable filter
                    // expression stays valid. The match includes the current row itself, so only a
                    // count above 1 means a duplicate. If two active rows both have plate ABC1234,
                    // each of them gets its own error.
                    if (rows.Length > 1)
                    {
                        inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "PLACA", PLANILHA = sprTable, VALIDACAO = "Existe mais de um Véículo ativo com a Placa: " + placa + " na Planilha!" });
                    }
                    #endregion
                }

                //Check se Valor do Veículo é negativo
                if (Decimal.TryParse(drw["VALOR_VEICULO"].DefaultString(), out decimal valor) && valor < 0)
                {
                    // Only values that parse and are below zero are flagged. "-10" adds an error,
                    // while "abc" adds nothing here.
                    inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "VALOR_VEICULO", PLANILHA = sprTable, VALIDACAO = "Valor do Veículo não pode ser menor que 0 (zero)!" });
                }

                //Check se Data Exclusão foi informada caso o veículo esteja inativo
                if (!ativo && !DateTime.TryParse(drw["DATA_EXCLUSAO"].DefaultString(), out DateTime dataExclusao))
                {
                    // For an inactive row, DATA_EXCLUSAO must parse with DateTime.TryParse, which
                    // uses the current culture. An empty cell or free text adds this error.
                    inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "DATA_EXCLUSAO", PLANILHA = sprTable, VALIDACAO = "Para Veículo Inativo (Diferente de 1) uma Data de Exclusão válida é obrigatória!" });
                }

                //Check se Tipo de Combustível está no Padrão
                if (combustivel != "A" && combustivel != "B" && combustivel != "D" && combustivel != "G" && combustivel != "N" && combustivel != "")
                {
                    // The comparison is case-sensitive, so "a" is rejected while "A" and an empty
                    // value pass.
                    inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, COLUNA = "COMBUSTIVEL", PLANILHA = sprTable, VALIDACAO = "Tipo Combustível: " + combustivel + " é inválido! Permitido: A, B, D, G, N, ou Vazio." });
                }

                //Check se o Ano está no Padrão AA/AA
                if (ano.Length == 5 && ano.Contains('/'))
                {
                    // For "18/19" the split gives "18" and "19", and each part must be two numeric
                    // characters; every part that fails adds 1 to erro. For "2018/" the split
                    // gives "2018" and "", so erro is 2 and the row is flagged. For "1/2/3" only
                    // the first two parts, "1" and "2", are checked.
                    int erro = 0;
                    string[] anoFrom = ano.Split('/');
                    erro += anoFrom[0].Length == 2 && anoFrom[0].IsNumeric() ? 0 : 1;
                    erro += anoFrom[1].Length == 2 && anoFrom[1].IsNumeric() ? 0 : 1;

                    if (erro > 0)
                    {
                        inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, PLANILHA = sprTable, COLUNA = "ANO", VALIDACAO = "Ano deve ter o padrão AA/AA (Ex: 18/18) ou Vazio!" });
                    }
                }
                else if (ano != "")
                {
                    // Any other non-empty value fails the length-and-slash test, so "2018" or
                    // "18-19" gets the same message.
                    inconsistencia.Add(new InconsistenciaExcel() { LINHA = countLine, PLANILHA = sprTable, COLUNA = "ANO", VALIDACAO = "Ano deve ter o padrão AA/AA (Ex: 18/18) ou Vazio!" });
                }

                return inconsistencia;
            }
            catch (Exception ex)
            {
                // This message reports countLineTotal rather than countLine and wraps only the
                // original message.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{ex.Message}");
            }
        }
    }
}
