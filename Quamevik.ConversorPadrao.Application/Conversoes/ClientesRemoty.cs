/*
 * Converts one Remoty user and its equipment list into a new Clientes record. It also writes a
 * history entry, an empty contract, a ClientesGR entry with both flags off, and one Chaves row for
 * each piece of equipment that has an account. Users without a positive idUser are skipped and
 * produce an empty string. Document and CEP are reduced to digits and replaced by zeros when too
 * short, the billing address copies the main one, and the address is geocoded before saving. Key
 * rows are persisted inside the loop, before the client row itself.
 */
using Quamevik.ConversorPadrao.Domain.Models;
using System;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using System.Collections.Generic;
using Quamevik.ConversorPadrao.Shared;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public class ClientesRemoty
    {
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// empresaMonitoramento is stamped on each key row as EmpresaSigma. The returned string
        /// holds the legacy id and name, or is empty when the user is skipped.
        /// </summary>
        public static string ConvertClienteRemoty(RemotyUser cli, string conversionUser, long codUnidade, long empresaMonitoramento, List<RemotyEquipment> chaves)
        {
            string ret = "";
            try
            {
                // An idUser that is missing or not above zero skips the whole conversion and
                // returns "" without writing anything.
                if (cli.idUser.DefaultLong() > 0)
                {
                    Clientes c = new Clientes
                    {
                        CodMigracao = InfraController.IdMigracao.Item1,
                        Convertido = true,
                        CodCliente = Controller.SelectDadoEntidadeIncrement(11).DadoEntidade,
                        Unidade = codUnidade,
                        Pais = "Brasil",
                        CodSituacao = 39,
                        UsuarioCadastro = conversionUser,
                        CentroResultados = 43,
                        Cobrar = true,
                        CodOcupacao = 45,
                        Tipo = "C",
                        TipoFaturamento = 1,
                        DataCadastro = DateTime.Now.Date,

                        CodClienteLegado = cli.idUser.ToString().DefaultString(""),
                        Nome = cli.nmUser.DefaultString("").ToUpper()
                    };

                    // Fantasia reuses the upper-cased name.
                    c.Fantasia = c.Nome;
                    c.CGCCPF = cli.nmCnpj.DefaultString("").OnlyNumbers();
                    // A document with fewer than 11 digits, including none at all, is replaced by
                    // eleven zeros; longer values are kept as they are.
                    c.CGCCPF = c.CGCCPF.Length < 11 ? "00000000000" : c.CGCCPF;
                    c.Endereco = cli.nmStreet.DefaultString("");
                    c.NumCasa = cli.nrNumber.DefaultString("");
                    c.Bairro = cli.nmDistrict.DefaultString("");
                    c.Cidade = cli.nmCity.DefaultString("");
                    c.Estado = cli.nmUf.DefaultString("");
                    c.CEP = cli.nmPostalCode.DefaultString("").OnlyNumbers();
                    // The CEP follows the same rule: fewer than 8 digits becomes "00000000".
                    c.CEP = c.CEP.Length < 8 ? "00000000" : c.CEP;
                    c.ComplEndereco = cli.nmComplement.DefaultString("");
                    c.Fone1 = cli.nmPhone.DefaultString("").OnlyNumbers();
                    c.Celular = cli.nmPhone2.DefaultString("").OnlyNumbers();
                    c.Email = cli.nmEmail.DefaultString("");
                    c.EnderecoCobranca = c.Endereco;
                    c.BairroCobranca = c.Bairro;
                    c.CEPCobranca = c.CEP;
                    c.EstadoCobranca = c.Estado;
                    c.Praca = c.Cidade;
                    c.NumCasaCobranca = c.NumCasa;
                    c.ComplementoEndCobranca = c.ComplEndereco;
                    c.EmailCobranca = c.Email;
                    c.TelefoneCobranca = c.Fone1;
                    // IDMonitoramento keeps the source user id on the client.
                    c.IDMonitoramento = cli.idUser;

                    var hist = new ClientesHistorico
                    {
                        CodCliente = c.CodCliente,
                        Usuario = conversionUser,
                        Data = DateTime.Now,
                        Motivo = "Cadastro gerado por Conversao Remoty".ToUpper()
                    };

                    var contrato = new ClientesContratos
                    {
                        CodCliente = c.CodCliente
                    };

                    var gr = new ClientesGR
                    {
                        CodCliente = c.CodCliente,
                        UsaGR = false,
                        PossuiParticulares = false
                    };

                    // A single Chaves instance is refilled on each pass and handed to
                    // PersistService each time.
                    var chave = new Chaves();                    

                    // ListaChaves starts empty, so the first saved account is stored without a
                    // leading '/'.
                    c.ListaChaves = "";
                    if (chaves.Count.DefaultLong() > 0)
                    {
                        foreach (var chaveRemoty in chaves)
                        {
                            chave.CodCliente = c.CodCliente;
                            chave.Chave = chaveRemoty.nmAccount.DefaultString("");
                            chave.Particao = chaveRemoty.nmPartition.DefaultString("");
                            chave.EmpresaSigma = empresaMonitoramento;
                            chave.IDMonitoramento = chaveRemoty.idEquipment.DefaultInt();

                            // Equipment with an empty account is skipped; it is neither persisted
                            // nor listed.
                            if (!chave.Chave.DefaultString("").Equals(""))
                            {
                                // Accounts are left-padded with zeros to at least 4 characters and
                                // partitions to at least 3, and then "000" becomes "001". For
                                // example, account "12" gives "0012", partition "" or "0" gives
                                // "001", and partition "12" gives "012".
                                chave.Chave = chave.Chave.PadLeft(chave.Chave.Trim().Length > 4 ? chave.Chave.Trim().Length : 4, '0');
                                chave.Particao = chave.Particao.PadLeft(chave.Particao.Trim().Length > 3 ? chave.Particao.Trim().Length : 3, '0');
                                chave.Particao = chave.Particao.Equals("000") ? "001" : chave.Particao;

                                Controller.PersistService(TabelasServiceEnum.Chaves, chave);

                                // Saved accounts are joined with '/', for example "0012/0345".
                                if (c.ListaChaves.Equals(""))
                                {
                                    c.ListaChaves = chave.Chave;
                                }
                                else
                                {
                                    c.ListaChaves = c.ListaChaves + "/" + chave.Chave;
                                }
                            }
                        }
                    }

                    // GeoManual is cleared. The geocoding query joins street, number, city, state
                    // and "Brasil" with '+', and commas and spaces also become '+'. When no result
                    // comes back, the coordinates are not set.
                    c.GeoManual = false;
                    if (c.Endereco.Length > 0)
                    {
                        GeometryFunction gMarker = new GeometryFunction((c.Endereco + "+" + c.NumCasa + "+" + c.Cidade + "+" + c.Estado + "+Brasil").Replace(",", "+").Replace(" ", "+"));
                        Domain.Models.Geometry gmt = gMarker.execute();
                        if (gmt != null)
                        {
                            c.Latitude = gmt.latitude;
                            c.Longitude = gmt.longitude;
                        }                        
                    }

                    // The client is written after its key rows, followed by the history, contract
                    // and GR rows that share its CodCliente.
                    Controller.PersistService(TabelasServiceEnum.Clientes, c);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, hist);
                    Controller.PersistService(TabelasServiceEnum.ClientesContratos, contrato);
                    Controller.PersistService(TabelasServiceEnum.ClientesGr, gr);

                    ret = "Cliente: " + c.CodClienteLegado + " - " + c.Nome;
                }
                else
                {
                    ret = "";
                }
                return ret;
            }
            catch (Exception e)
            {
                // Failures are rethrown with the user id and the inner message only.
                throw new Exception($"Erro ao tentar converter o Cliente: {cli.idUser.DefaultLong()} do Remoty!\r\n{e.Message}");
            }
        }
    }
}
