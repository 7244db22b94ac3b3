/*
 * Converts one Sigma Cloud client and its account keys into a local client with its history,
 * contract and GR rows, plus key rows. ConvertClientSigmaCloud goes ahead only when an enabled key
 * belongs to the selected company. It builds the Clientes object from the client, or partly from
 * the first key when asked, and persists the client before the rows that point to it. Each key or
 * partition is then checked as short hexadecimal: accepted ones are persisted and appended to the
 * client's key list through SetListaChave, and rejected ones go to the post-conversion log. The
 * method returns a one-line summary for the migration event list.
 */
using System;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Shared;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ClientesSigmaCloud
    {
        /// <summary>
        /// Reads the shared InfraController instance on each access; every query and write in this
        /// class goes through it.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;
        /// <summary>
        /// While this stays false, the enabled check on the client always passes, so disabled
        /// clients are converted too.
        /// </summary>
        private static bool onlyEnable = false;

        /// <summary>
        /// Returns "Cliente: &lt;legacy id&gt; - &lt;name&gt;" when converted, or "Cliente:
        /// &lt;id&gt; - (Inativo)" when skipped; with buscaDadosChave set, address data is taken
        /// from the first key in chaves.
        /// </summary>
        public static string ConvertClientSigmaCloud(ClientSigma cli, List<AccountSigma> chaves, string conversionUser, long codUnidade, int companyIdSelected, bool buscaDadosChave = false)
        {
            string eventosMigracao = "";
            string enterprisesIds = "";
            // Builds a string such as "-12-7" from the company ids of enabled keys only; disabled
            // keys never make the client match the selected company.
            foreach (var chave in chaves)
                if (chave.enabled)
                    enterprisesIds += "-" + chave.companyId.DefaultLong(0);
            try
            {
                // A client that fails the company check is reported with the same "(Inativo)"
                // label as a disabled one.
                if (cli.enabled.DefaultBoolean(false) || onlyEnable == false)
                {
                    // A whole-id match: with "-12-7", companies 12 and 7 match, but 1 or 2 do not.
                    if ((enterprisesIds + "-").Contains("-" + companyIdSelected + "-"))
                    {
                        // The new CodCliente from SelectDadoEntidadeIncrement is reused by the
                        // history, contract and GR rows and by every key row below. Nome falls
                        // back to the trade name when the corporate name is empty, and Fantasia
                        // falls back the other way.
                        var cliente = new Clientes
                        {
                            CodMigracao = InfraController.IdMigracao.Item1
                            , Convertido = true, CodCliente = Controller.SelectDadoEntidadeIncrement(11, true).DadoEntidade, Unidade = codUnidade, Pais = ("Brasil")
                            , CodSituacao = 39, UsuarioCadastro = conversionUser
                            , CentroResultados = 43
                            , Cobrar = true, CodOcupacao = 45, Tipo = "C", TipoFaturamento = 1, DataCadastro = DateTime.Now.Date, CodClienteLegado = cli.id.DefaultString("")
                            , Bairro = cli.address.districtDescription.DefaultString(""), Cidade = cli.address.cityDescription.DefaultString(""), Estado = cli.address.stateDescription.DefaultString("").EstadoToUF()
                            , Nome = cli.corporateName.DefaultString("") == "" ? cli.tradeName.DefaultString("") : cli.corporateName.DefaultString("")
                            , Fantasia = cli.tradeName.DefaultString("") == "" ? cli.corporateName.DefaultString("") : cli.tradeName.DefaultString("")
                            , CGCCPF = cli.federalRegistration.DefaultString(""), Email = cli.email.DefaultString(""), HomePage = cli.website.DefaultString("")
                            , Fone1 = cli.phone01.DefaultString("").OnlyNumbers(), Fone2 = cli.phone02.DefaultString("").OnlyNumbers()
                            , Fax = cli.nextel.DefaultString(""), CEP = cli.address.zipCode.DefaultString(""), Endereco = cli.address.street.DefaultString("")
                            , NumCasa = cli.address.number.DefaultString(""), ComplEndereco = cli.address.additionalAddressInformation.DefaultString("")
                        };
                        // Every address field here is replaced only when the first key's street is
                        // non-empty. With an empty street the client's own address stays, even if
                        // the key has a zip code. The trade name is replaced whenever the key has
                        // one.
                        if (buscaDadosChave && chaves.Count > 0)
                        {
                            cliente.Fantasia = chaves[0].tradeName.DefaultString("") == "" ? cliente.Fantasia : chaves[0].tradeName.DefaultString("");
                            cliente.CEP = chaves[0].address.street.DefaultString("") == "" ? cliente.CEP : chaves[0].address.zipCode.DefaultString("");
                            cliente.Endereco = chaves[0].address.street.DefaultString("") == "" ? cliente.Endereco : chaves[0].address.street.DefaultString("");
                            cliente.NumCasa = chaves[0].address.street.DefaultString("") == "" ? cliente.NumCasa : chaves[0].address.number.DefaultString("");
                            cliente.Bairro = chaves[0].address.street.DefaultString("") == "" ? cliente.Bairro : chaves[0].address.districtDescription.DefaultString("");
                            cliente.Cidade = chaves[0].address.street.DefaultString("") == "" ? cliente.Cidade : chaves[0].address.cityDescription.DefaultString("");
                            cliente.Estado = chaves[0].address.street.DefaultString("") == "" ? cliente.Estado : chaves[0].address.stateDescription.DefaultString("").EstadoToUF();
                            cliente.ComplEndereco = chaves[0].address.street.DefaultString("") == "" ? cliente.ComplEndereco : chaves[0].address.additionalAddressInformation.DefaultString("");
                        }
                        // With buscaDadosChave set this reads chaves[0], so the list needs at
                        // least one entry. An empty charging street copies the main address, email
                        // and first phone into the billing fields.
                        if ((!buscaDadosChave && cli.chargingAddress.street.DefaultString("").Equals("")) || (buscaDadosChave && chaves[0].chargingAddress.street.DefaultString("").Equals("")))
                        {
                            cliente.EnderecoCobranca = cliente.Endereco;
                            cliente.BairroCobranca = cliente.Bairro;
                            cliente.CEPCobranca = cliente.CEP;
                            cliente.EstadoCobranca = cliente.Estado;
                            cliente.Praca = cliente.Cidade;
                            cliente.NumCasaCobranca = cliente.NumCasa;
                            cliente.ComplementoEndCobranca = cliente.ComplEndereco;
                            cliente.EmailCobranca = cliente.Email;
                            cliente.TelefoneCobranca = cliente.Fone1;
                        }
                        else
                        {
                            // A charging address is present: the billing fields come from it, but
                            // billing email and phone stay unset in this branch.
                            cliente.EnderecoCobranca = buscaDadosChave ? chaves[0].chargingAddress.street.DefaultString("") : cli.chargingAddress.street.DefaultString("");
                            cliente.BairroCobranca = buscaDadosChave ? chaves[0].chargingAddress.districtDescription.DefaultString("") : cli.chargingAddress.districtDescription.DefaultString("");
                            cliente.CEPCobranca = buscaDadosChave ? chaves[0].chargingAddress.zipCode.DefaultString("") : cli.chargingAddress.zipCode.DefaultString("");
                            cliente.EstadoCobranca = buscaDadosChave ? chaves[0].chargingAddress.stateDescription.DefaultString("").EstadoToUF() : cli.chargingAddress.stateDescription.DefaultString("").EstadoToUF();
                            cliente.Praca = buscaDadosChave ? chaves[0].chargingAddress.cityDescription.DefaultString("") : cli.chargingAddress.cityDescription.DefaultString("");
                            cliente.NumCasaCobranca = buscaDadosChave ? chaves[0].chargingAddress.number.DefaultString("") : cli.chargingAddress.number.DefaultString("");
                            cliente.ComplementoEndCobranca = buscaDadosChave ? chaves[0].chargingAddress.additionalAddressInformation.DefaultString("") : cli.chargingAddress.additionalAddressInformation.DefaultString("");
                        }
                        // cli.id must parse as an Int32. Otherwise the exception is caught below
                        // and rethrown with the client id.
                        cliente.IDMonitoramento = Convert.ToInt32(cli.id);
                        // The history reason is upper-cased before storage.
                        var clienteHistorico = new ClientesHistorico { CodCliente = cliente.CodCliente, Usuario = conversionUser, Data = DateTime.Now, Motivo = "Cadastro gerado por Conversão Sigma Cloud".ToUpper() };
                        var clienteContratos = new ClientesContratos { CodCliente = cliente.CodCliente };
                        var clienteGR = new ClientesGR { CodCliente = cliente.CodCliente, UsaGR = false, PossuiParticulares = false };

                        // The client row is written first, and the history, contract and GR rows
                        // follow, all keyed by the same CodCliente.
                        Controller.PersistService(Domain.Enums.TabelasServiceEnum.Clientes, cliente);
                        Controller.PersistService(Domain.Enums.TabelasServiceEnum.ClientesHistorico, clienteHistorico);
                        Controller.PersistService(Domain.Enums.TabelasServiceEnum.ClientesContratos, clienteContratos);
                        Controller.PersistService(Domain.Enums.TabelasServiceEnum.ClientesGr, clienteGR);
                        foreach (var chave in chaves)
                        {
                            if (chave.enabled)
                            {
                                // A key with partitions gives one row per enabled partition. A key
                                // without partitions gives a single row with Particao "XXX".
                                if (chave.partitions.Count > 0)
                                {
                                    foreach(var part in chave.partitions)
                                    {
                                        if(part.enabled)
                                        {
                                            var monitoramento = new Chaves();
                                            monitoramento.CodCliente = cliente.CodCliente;
                                            monitoramento.Chave = chave.accountCode;
                                            monitoramento.Particao = part.number;
                                            monitoramento.EmpresaSigma = chave.companyId.DefaultLong(0);
                                            monitoramento.IDMonitoramento = cliente.IDMonitoramento;
                                            monitoramento.IDParticao = part.id.DefaultInt(0);

                                            // Partitioned keys may be up to 5 hex characters. For
                                            // example, "1A2F" is persisted, while "1A2G" and
                                            // "123456" are only logged.
                                            if(monitoramento.Chave.Length > 5 || !IsHexadecimal(monitoramento.Chave))
                                            {
                                                // Rejected keys are logged with their partition and
                                                // Sigma id, and no Chaves row is written for them.
                                                SigmaCloudAccessor.SetLogPosConversaoSigmaCloud(String.Format("Chave/Particao: {0}/{1} | Cliente Sigma: {2}\r\n", monitoramento.Chave, monitoramento.Particao, monitoramento.IDMonitoramento));
                                            }
                                            else
                                            {
                                                Controller.PersistService(Domain.Enums.TabelasServiceEnum.Chaves, monitoramento);
                                                // The key list is updated right after each persisted
                                                // key, so its order follows the order of keys and
                                                // partitions.
                                                SetListaChave(monitoramento.CodCliente, monitoramento.Chave);
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    var monitoramento = new Chaves();
                                    monitoramento.CodCliente = cliente.CodCliente;
                                    monitoramento.Chave = chave.accountCode;
                                    monitoramento.Particao = "XXX";
                                    monitoramento.EmpresaSigma = chave.companyId.DefaultLong(0);
                                    monitoramento.IDMonitoramento = cliente.IDMonitoramento;

                                    // Keys without partitions are limited to 4 hex characters, one
                                    // fewer than partitioned keys.
                                    if (monitoramento.Chave.Length > 4 || !IsHexadecimal(monitoramento.Chave))
                                    {
                                        SigmaCloudAccessor.SetLogPosConversaoSigmaCloud(String.Format("Chave: {0} | Cliente Sigma: {1}\r\n", monitoramento.Chave, monitoramento.IDMonitoramento));
                                    }
                                    else
                                    {
                                        Controller.PersistService(Domain.Enums.TabelasServiceEnum.Chaves, monitoramento);
                                        SetListaChave(monitoramento.CodCliente, monitoramento.Chave);
                                    }
                                }

                            }
                        }
                        // Uses CodClienteLegado, which holds cli.id, so both the success and skip
                        // messages identify the client by its Sigma id.
                        eventosMigracao = "Cliente: " + cliente.CodClienteLegado + " - " + cliente.Nome;
                    }
                    else
                        eventosMigracao = "Cliente: " + cli.id + " - (Inativo)";
                }
                else
                    eventosMigracao = "Cliente: " + cli.id + " - (Inativo)";
                return eventosMigracao;
            }
            catch (Exception excgen)
            {
                // Any failure, including one from persistence or SetListaChave, is rethrown as a
                // new Exception with only the client id and the inner message.
                throw new Exception("Erro ao tentar converter o Cliente: " + cli.id + " do Sigma Cloud!\r\n" + excgen.Message);
            }
        }

        /// <summary>
        /// Needs at least one hex digit, so an empty string fails. \Z also accepts a single
        /// trailing newline after the digits.
        /// </summary>
        private static bool IsHexadecimal(string txt)
            => Regex.IsMatch(txt, @"\A\b[0-9a-fA-F]+\b\Z");

        /// <summary>
        /// Reads the client's current key list and appends the key with a "/" separator: "" becomes
        /// "1A2F", then "1A2F/0B3C".
        /// </summary>
        private static void SetListaChave(string codCliente, string chave)
        {
            try
            {
                var chaveList = Controller.ListaChaves(codCliente.DefaultLong(0)).Lista;
                chaveList = chaveList.Equals("") ? chave : chaveList + "/" + chave;
                Controller.UpdateListaChaves(new Domain.Dtos.UpdateChaveList { ChaveList = chaveList, CodCliente = codCliente.DefaultLong(0) });
            }
            catch(Exception exc)
            {
                // The wrapped message names the client and key, and the caller's handler then
                // wraps it again with the client id.
                throw new Exception("Erro ao Setar ListaChaves do Cliente: " + codCliente + " - Chave: " + chave + "!\r\n" + exc.Message);
            }
        }
    }
}
