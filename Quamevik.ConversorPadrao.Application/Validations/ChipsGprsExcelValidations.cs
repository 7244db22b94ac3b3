/*
 * Checks one spreadsheet row of the GPRS chip sheet and returns every problem as an
 * InconsistenciaExcel, where an empty list means the row passed. ValidateChipsGprsExcel runs the
 * generic schema check on seven columns, then BusinessRulesChipsGprs. Those rules check the
 * DDI/DDD ranges and the nine-digit line, and look for duplicate lines and serials both in the
 * Service through InfraController.Instancia and in the whole sheet's DataTable. When TIPO_VINCULO
 * is filled, they also check that the linked client exists, and for vehicle links that the vehicle
 * exists and is active. Vehicles and clients already read from the spreadsheet in DadosConverter
 * count as existing. Exceptions are rethrown with sheet and row context added.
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
    public static class ChipsGprsExcelValidations
    {
        /// <summary>
        /// Each access reads InfraController.Instancia again, so all queries in this class go
        /// through that shared instance.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;
        /// <summary>
        /// Extension on DataRow. dt must be the full table of the chip sheet, because it is used to
        /// count duplicates of this row's line and serial. countLine goes into each entry, and
        /// countLineTotal only into the error message.
        /// </summary>
        public static List<InconsistenciaExcel> ValidateChipsGprsExcel(this DataRow drw, string sprTable, string dbTable, int countLine, int countLineTotal, DataTable dt, bool permiteAtualizacao, long unidade, DadosConverter dados)
        {
            List<InconsistenciaExcel> listInconsistencia = new List<InconsistenciaExcel>();

            try
            {
                #region Campos Obrigatórios
                // Only these seven columns get a schema check. COD_VEICULO_LEGADO,
                // COD_PESSOA_LEGADO, SERIAL and TIPO_VINCULO are checked only by the business
                // rules.
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["COD_CHIP_LEGADO"].DefaultString(), sprTable, "COD_CHIP_LEGADO", dbTable, "CodChipLegado", countLine, false, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["DDI"].DefaultString(), sprTable, "DDI", dbTable, "DDI", countLine, true, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["DDD"].DefaultString(), sprTable, "DDD", dbTable, "DDD", countLine, true, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["LINHA"].DefaultString(), sprTable, "LINHA", dbTable, "Linha", countLine, true, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["OPERADORA"].DefaultString(), sprTable, "OPERADORA", dbTable, "Operadora", countLine, false, true));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["DATA_CADASTRO"].DefaultString(), sprTable, "DATA_CADASTRO", dbTable, "DataCadastro", countLine, true, false));
                listInconsistencia.AddRange(GenericValidations.SchemaValidation(drw["COD_RASTREAMENTO"].DefaultString(), sprTable, "COD_RASTREAMENTO", dbTable, "FulltrackCode", countLine, true, false));
                #endregion

                // Business rules run even if schema checks failed, so one row can get entries of
                // both kinds.
                listInconsistencia.AddRange(BusinessRulesChipsGprs(drw, sprTable, countLine, countLineTotal, dt, permiteAtualizacao, unidade, dados));

                return listInconsistencia;
            }
            catch (Exception ex)
            {
                // The new exception keeps only the inner message text, which already includes the
                // sheet and row prefix from BusinessRulesChipsGprs.
                throw new Exception("Erro validação CHIPs GPRS\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Regras de Negócio ChipsGprs
        /// </summary>
        /// <param name="drw"></param>
        /// <param name="sprTable"></param>
        /// <param name="countLine"></param>
        /// <returns></returns>
        private static List<InconsistenciaExcel> BusinessRulesChipsGprs(DataRow drw, string sprTable, int countLine, int countLineTotal, DataTable dtChip, bool permiteAtualizacao, long unidade, DadosConverter dados)
        {
            try
            {
                List<InconsistenciaExcel> listInconsistencia = new List<InconsistenciaExcel>();

                string linha = drw["LINHA"].DefaultString();
                // linhapad keeps only the digits and is used for the emptiness and length checks,
                // while the queries below use the raw linha. For example, "9 8765-4321" passes the
                // length check as "987654321", but is searched as typed.
                string linhapad = linha.OnlyNumbers();
                string codVeiculo = drw["COD_VEICULO_LEGADO"].DefaultString();
                string codCliPla = drw["COD_PESSOA_LEGADO"].DefaultString();
                string serial = drw["SERIAL"].DefaultString();
                string tipoVinculo = drw["TIPO_VINCULO"].DefaultString();

                // The result of this column check on GRVeículos/CodVeiculoLegado later decides
                // whether vehicle codes can be checked against the Service at all.
                bool codVeiculosImportados = Controller.ValidaColunaExistente("GRVeículos", "CodVeiculoLegado");

                // ccliSrv is reused: first for the client check within the unit, then overwritten
                // by a count that has no unit filter.
                bool ccliSrv = false;
                bool codVeiperfil = false;

                int ddi;

                // The range check applies only when the value parses as an integer: "0" and "100"
                // are reported, "55" passes, and text such as "abc" adds nothing here.
                if(int.TryParse(drw["DDI"].DefaultString(), out ddi) && (ddi < 1 || ddi > 99))
                {
                    listInconsistencia.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        PLANILHA = sprTable,
                        COLUNA = $"DDI",
                        VALIDACAO = $"código DDI deve ser entre 1 e 99!"
                    });
                }

                int ddd;

                // If DDD does not parse, int.TryParse leaves ddd at 0, and that 0 is what the
                // duplicate queries below search for.
                if (int.TryParse(drw["DDD"].DefaultString(), out ddd) && (ddd < 11 || ddd > 99))
                {
                    listInconsistencia.Add(new InconsistenciaExcel
                    {
                        LINHA = countLine,
                        PLANILHA = sprTable,
                        COLUNA = $"DDD",
                        VALIDACAO = $"Código DDD deve ser entre 11 e 99"
                    });
                }

                if (!string.IsNullOrEmpty(linhapad))
                {
                    // Exactly nine digits are required: an eight-digit line goes to the else
                    // branch and is reported.
                    if (linhapad.Length == 9)
                    {
                        // The Service duplicate check is limited to the unit and is skipped when
                        // updates are allowed.
                        if (!permiteAtualizacao && Controller.CountChip("DDD = @DDD And Linha = @Linha And Unidade = @Unidade", new { DDD = ddd, Linha = linha, Unidade = unidade }) != 0)
                        {
                            listInconsistencia.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = "DDD/LINHA",
                                VALIDACAO = $"Já existe Chip com DDD/Linha: {ddd} {linha} cadastrado no Service!"
                            });
                        }
                        // The count includes the current row itself, so more than one match means
                        // another row in the sheet repeats it. DDD is converted to string to
                        // compare with the parsed number's text, and single quotes in the line are
                        // doubled to keep the filter literal valid.
                        if(dtChip.Select($"Convert(DDD, 'System.String') = '{ddd}' And Linha = '{linha.Replace("'", "''")}'").Length > 1)
                        {
                            listInconsistencia.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = "DDD/LINHA",
                                VALIDACAO = $"Existe mais de um Chip com DDD/Linha: {ddd} {linha} na Planilha!"
                            });
                        }
                    }
                    else
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            PLANILHA = sprTable,
                            COLUNA = "LINHA",
                            VALIDACAO = $"A Linha deve conter nove (9) números!"
                        });
                    }
                }
                if(serial != "")
                {
                    // Unlike the line check, the serial check in the Service has no unit filter.
                    if (!permiteAtualizacao && Controller.CountChip("Serial = @Serial", new { Serial = serial }) != 0)
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "SERIAL",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Já existe Chip com Serial: {serial} cadastrado no Service!"
                        });
                    }
                    // As with the line, a count above one means another sheet row has the same
                    // serial, and quotes are doubled for the filter expression.
                    if (dtChip.Select($"Convert(Serial, 'System.String') = '{serial.Replace("'", "''")}'").Length > 1)
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            PLANILHA = sprTable,
                            COLUNA = "SERIAL",
                            VALIDACAO = $"Existe mais de um Chip com o Serial: {serial} na Planilha!"
                        });
                    }
                }
                // A blank TIPO_VINCULO skips all client and vehicle link checks; only the values C
                // and V are accepted.
                if(!string.IsNullOrWhiteSpace(tipoVinculo))
                {
                    if(tipoVinculo != "C" && tipoVinculo != "V")
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "TIPO_VINCULO",
                            PLANILHA = sprTable,
                            VALIDACAO = "Tipo Vínculo inválido permitido C ou V!"
                        });
                    }

                    if(!string.IsNullOrWhiteSpace(codCliPla))
                    {
                        // If no client code is found, the sheet's own code is used for the count
                        // instead.
                        var cliSrv = Controller.SelectCodCliente(codCliPla.DefaultString(), unidade, permiteAtualizacao);
                        var monit = dados.Cliente.Find(x => x.CodCliente == codCliPla);

                        if (string.IsNullOrEmpty(cliSrv))
                        {
                            cliSrv = codCliPla;
                        }

                        // The client counts as existing if it is found in this unit or appears in
                        // the clients read from the spreadsheet (dados.Cliente).
                        ccliSrv = Controller.CountClientesGeneric("CodCliente = @CodCli And Unidade = @Unidade", new { CodCli = cliSrv, Unidade = unidade }) > 0 || monit != null ? true : false;

                        if (!ccliSrv)
                        {
                            listInconsistencia.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                COLUNA = "COD_CLIENTE",
                                PLANILHA = sprTable,
                                VALIDACAO = $"Cliente {codCliPla} não existe na base do Service ou não está informado na planilha CADASTRO_PESSOAS!"
                            });
                        }
                    }
                    else
                    {
                        listInconsistencia.Add(new InconsistenciaExcel
                        {
                            LINHA = countLine,
                            COLUNA = "COD_CLIENTE",
                            PLANILHA = sprTable,
                            VALIDACAO = $"Quando preenchido o Tipo Vínculo o COD_CLIENTE é obrigatório"
                        });
                    }

                    try
                    {
                        // Only vehicle links (V) get the vehicle checks; a C link is checked only
                        // for its client above.
                        if(tipoVinculo == "V")
                        {
                            if (!string.IsNullOrWhiteSpace(codVeiculo))
                            {
                                // A separate lookup: if it yields an empty code, every vehicle
                                // check below is skipped without adding any entry.
                                var codCliSrv = Controller.SelectCodCliente(codCliPla, unidade, permiteAtualizacao).DefaultString();

                                if (!string.IsNullOrEmpty(codCliSrv))
                                {
                                    // Vehicle codes are checked only if the legacy-code column
                                    // exists in the Service or the code is among the vehicles read
                                    // from the spreadsheet. Otherwise the row is reported as
                                    // having no converted vehicles.
                                    if (codVeiculosImportados || dados.CodVeiculo.Contains(codVeiculo))
                                    {
                                        // Manual migrations match the sheet code against
                                        // CodInterno, and other migrations match it against
                                        // CodVeiculoLegado. In both cases, a code present in
                                        // dados.CodVeiculo is enough.
                                        codVeiperfil = InfraController.IdMigracao.Item1 == (long)EnumMigracoes.Manual ? Controller.CountVeiculos("Cliente = @CodCli AND CodInterno = @CodVeiculo", new { CodCli = codCliSrv, CodVeiculo = codVeiculo }) > 0 || dados.CodVeiculo.Contains(codVeiculo) : Controller.CountVeiculos("Cliente = @CodCli AND CodVeiculoLegado = @CodVeiculoLegado", new { CodCli = codCliSrv, CodVeiculoLegado = codVeiculo }) > 0 || dados.CodVeiculo.Contains(codVeiculo);

                                        if (!codVeiperfil)
                                        {
                                            listInconsistencia.Add(new InconsistenciaExcel
                                            {
                                                LINHA = countLine,
                                                COLUNA = "COD_VEICULO_LEGADO",
                                                PLANILHA = sprTable,
                                                VALIDACAO = $"O Código Veículo Legado: {codVeiculo} não encontrado na base do Service!"
                                            });
                                        }
                                    }
                                    else
                                    {
                                        listInconsistencia.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            COLUNA = "COD_VEICULO_LEGADO",
                                            PLANILHA = sprTable,
                                            VALIDACAO = $"Não foi realizada a conversão de Veículos, vínculo inexistente!"
                                        });
                                    }
                                    // Recomputed without the unit filter, replacing the earlier
                                    // unit-limited result before it gates the internal-code
                                    // checks.
                                    ccliSrv = Controller.CountClientesGeneric("CodCliente = @CodCli", new { CodCli = codCliSrv }) > 0 ? true : false;

                                    if (codVeiperfil && ccliSrv)
                                    {
                                        var codIntervei = InfraController.IdMigracao.Item1 == (long)EnumMigracoes.Manual ? Controller.SelectCodInternoVeiculos("Cliente = @CodCli AND CodInterno = @CodVeiculo", new { CodCli = codCliSrv, CodVeiculo = codVeiculo }) : Controller.SelectCodInternoVeiculos("Cliente = @Cli AND CodVeiculoLegado = @CodVeiculoLegado", new { Cli = codCliSrv, CodVeiculoLegado = codVeiculo });
                                        // This fallback picks the first vehicle record of the
                                        // client, not one matched by codVeiculo. A code that is
                                        // empty or not a number counts as 0.
                                        var monit = dados.DadosVeiculos.Find(x => x.CodPessoaLegado == codCliPla);
                                        // When no spreadsheet vehicle exists for the client, the
                                        // value is null. Otherwise it is the parsed code: "123"
                                        // gives 123, and "X" gives 0.
                                        long? codIntervMonitoramento = monit == null ? (long?)null : long.TryParse(monit.CodVeiculosLegado, out var codMonitoramento) ? codMonitoramento : 0;
                                        // The Service code wins when it is nonzero; otherwise the
                                        // fallback is used, and a null fallback becomes 0. For
                                        // example, Service 0 with fallback 123 gives 123.
                                        long codInternoVeiculo = codIntervei == 0 ? codIntervMonitoramento.GetValueOrDefault() : codIntervei;

                                        // Zero means no vehicle was found by either source, and
                                        // the row is reported.
                                        if (codInternoVeiculo == 0)
                                        {
                                            listInconsistencia.Add(new InconsistenciaExcel
                                            {
                                                LINHA = countLine,
                                                COLUNA = "COD_VEICULO_LEGADO",
                                                PLANILHA = sprTable,
                                                VALIDACAO = $"Não foi encontrado Veículo do Cliente: {codCliSrv} com Código Veículo Legado: {codVeiculo}!"
                                            });
                                        }
                                        else if (Controller.CountVeiculos("Isnull(Ativo, 0) = 1 And CodInterno = @CodInterno", new { CodInterno = codInternoVeiculo }) == 0)
                                        {
                                            listInconsistencia.Add(new InconsistenciaExcel
                                            {
                                                LINHA = countLine,
                                                COLUNA = "COD_VEICULO_LEGADO",
                                                PLANILHA = sprTable,
                                                VALIDACAO = $"Veículo com Cód. Veículo Legado: {codVeiculo} do Cliente: {codCliSrv} está inativo no Service!"
                                            });
                                        }
                                    }
                                }
                                else if (string.IsNullOrEmpty(codVeiculo))
                                {
                                    listInconsistencia.Add(new InconsistenciaExcel
                                    {
                                        LINHA = countLine,
                                        COLUNA = "COD_VEICULO_LEGADO",
                                        PLANILHA = sprTable,
                                        VALIDACAO = $"Ao informar o TIPO_VINCULO [V]eículo é obrigatório o preenchimento do COD_VEICULO_LEGADO, verifique!"
                                    });
                                }
                            }
                            else
                            {
                                listInconsistencia.Add(new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    COLUNA = "COD_VEICULO_LEGADO",
                                    PLANILHA = sprTable,
                                    VALIDACAO = $"Quando preenchido o Tipo Vínculo V o Código Veículo Legado é obrigatório!"
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Passes the exception to the outer catch, which adds the sheet and row
                        // prefix.
                        throw ex;
                    }
                }
                return listInconsistencia;

            }
            catch (Exception ex)
            {
                // Uses countLineTotal, so the row number in this message can differ from the
                // countLine stored in the entries.
                throw new Exception($"Erro validar dados da Planilha {sprTable} - Linha: {countLineTotal}!\r\n{ex.Message}");
            }
        }

    }
    
}
