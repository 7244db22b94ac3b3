/*
 * Converts one legacy monitoring-client record into a new customer row and its companion rows: a
 * history entry, a contract row, a tracking-settings row, an optional key row and one contact row
 * per listed contact. A record is converted only when its client code parses to a positive number;
 * otherwise an empty string is returned and nothing is written. A new customer code is drawn from
 * the shared InfraController sequence before anything else, because every companion row is keyed
 * on it. Key and contact rows are persisted as soon as they are built. The customer row and the
 * remaining rows are persisted after geocoding, in that order.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Shared;
using System;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public class MoniSoftwareClientes
    {
        /// <summary>
        /// Resolves the shared singleton on each access, so all reads and writes in the class go
        /// through that one instance.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;
        /// <summary>
        /// Returns "Cliente: legacy code - name" for the conversion log, or an empty string when
        /// the record is skipped; conversionUser is stamped on the customer and history rows,
        /// codUnidade sets the customer's unit, and chaves decides whether a key row is written.
        /// </summary>
        public static string ConvertClienteMoni(ClienteMoni cli, string conversionUser, long codUnidade, bool chaves)
        {
            string strRetorno = "";
            try
            {
                // DefaultLong(0) turns a missing or unparseable code into 0, so such a record
                // falls to the else branch and no row is created.
                if (cli.CodigoCliente.DefaultLong(0) > 0)
                {
                    // CodCliente comes from entity sequence 11 with the increment flag set, so
                    // each converted record consumes one new customer code.
                    var cliente = new Clientes()
                    {
                        CodMigracao = InfraController.IdMigracao.Item1,
                        Convertido = true,
                        CodCliente = Controller.SelectDadoEntidadeIncrement(11, true).DadoEntidade,
                        Unidade = codUnidade,
                        Pais = "Brasil"
                    };
                    cliente.DataCadastro = DateTime.Now.Date;
                    cliente.CodClienteLegado = cli.CodigoCliente.DefaultString("");
                    // Name and trade name fall back on each other: Nome prefers RazaoSocial and
                    // Fantasia prefers Nome, so a record with only one of them fills both fields
                    // with the same text.
                    cliente.Nome = cli.RazaoSocial.DefaultString() == "" ? cli.Nome.DefaultString() : cli.RazaoSocial.DefaultString();
                    cliente.Fantasia = cli.Nome.DefaultString() == "" ? cli.RazaoSocial.DefaultString() : cli.Nome.DefaultString();
                    cliente.CGCCPF = Generic.OnlyNumbers(cli.CpfCnpj.DefaultString());
                    // After keeping only digits, any value shorter than 11 digits, including an
                    // empty one, becomes eleven zeros; a 14-digit company number is kept as is.
                    cliente.CGCCPF = cliente.CGCCPF.Length < 11 ? "00000000000" : cliente.CGCCPF;
                    cliente.Endereco = cli.Endereco.DefaultString();
                    cliente.NumCasa = cli.Numero.DefaultString();
                    cliente.Bairro = cli.Bairro.DefaultString();
                    cliente.Cidade = cli.Cidade.DefaultString();
                    cliente.Estado = cli.UF.DefaultString();
                    cliente.CEP = Generic.OnlyNumbers(cli.Cep.DefaultString());
                    // Likewise, a postal code with fewer than 8 digits is replaced by eight zeros.
                    cliente.CEP = cliente.CEP.Length < 8 ? "00000000" : cliente.CEP;
                    string telefone = "";
                    // Area code and number are each parsed as long and concatenated, so a missing
                    // part becomes "0": with both missing the result is "00" (length 2) and the
                    // phone is left empty, while area 11 with number 34567890 gives "1134567890".
                    telefone = cli.DDDTelefone1.DefaultLong(0).ToString() + cli.Telefone1.DefaultLong(0).ToString();
                    cliente.Fone1 = telefone.Length > 2 ? telefone : "";

                    telefone = cli.DDDTelefone2.DefaultLong(0).ToString() + cli.Telefone2.DefaultLong(0).ToString();
                    cliente.Fone2 = telefone.Length > 2 ? telefone : "";

                    // Situation, result-center and occupation codes are fixed values applied to
                    // every converted customer.
                    cliente.CodSituacao = 39;
                    cliente.UsuarioCadastro = conversionUser;
                    cliente.CentroResultados = 43;
                    cliente.Cobrar = true;
                    cliente.CodOcupacao = 45;
                    cliente.Tipo = "C";
                    cliente.TipoFaturamento = 1;

                    //CRIA ENDERECO DE COBRANÇA IGUAL AO ENDEREÇO DO CLIENTE
                    cliente.EnderecoCobranca = cliente.Endereco;
                    cliente.BairroCobranca = cliente.Bairro;
                    cliente.CEPCobranca = cliente.CEP;
                    cliente.EstadoCobranca = cliente.Estado;
                    cliente.Praca = cliente.Cidade;
                    cliente.NumCasaCobranca = cliente.NumCasa;
                    // ComplEndereco and Email are not filled from the source record in this
                    // method, so these billing fields copy whatever the Clientes object holds by
                    // default.
                    cliente.ComplementoEndCobranca = cliente.ComplEndereco;
                    cliente.EmailCobranca = cliente.Email;
                    cliente.TelefoneCobranca = cliente.Fone1;
                    // The monitoring id keeps the raw legacy code as given, not the parsed number.
                    cliente.IDMonitoramento = cli.CodigoCliente;

                    var clientesHistorico = new ClientesHistorico()
                    {
                        CodCliente = cliente.CodCliente,
                        Usuario = conversionUser,
                        Data = DateTime.Now,
                        Motivo = "Cadastro gerado por Conversão Moni Software".ToUpper()
                    };

                    var clientesContratos = new ClientesContratos()
                    {
                        CodCliente = cliente.CodCliente
                    };

                    var clientesGR = new ClientesGR()
                    {
                        CodCliente = cliente.CodCliente,
                        UsaGR = false,
                        PossuiParticulares = false
                    };

                    // The key object is created even when chaves is false so that ListaChaves
                    // below can read its Chave in every case; without keys that value stays at its
                    // default.
                    var chavesMoni = new Chaves();
                    //CADASTRA AS CHAVES DE ACORDO COM A PLANILHA
                    if (chaves)
                    {
                        chavesMoni.CodCliente = cliente.CodCliente;
                        chavesMoni.Chave = cli.CodigoCentral.DefaultString("");
                        // The partition is left-padded to three characters, so "1" becomes "001"
                        // and an empty value becomes "000".
                        chavesMoni.Particao = cli.Particao.DefaultString("").PadLeft(3, '0');
                        chavesMoni.EmpresaSigma = cli.Empresa.DefaultLong(0);
                        chavesMoni.IDMonitoramento = cli.CodigoCliente.DefaultInt(0);
                        Controller.PersistService(TabelasServiceEnum.Chaves, chavesMoni);
                    }

                    if (cli.Contatos != null)
                    {
                        foreach (var contato in cli.Contatos)
                        {
                            // The birth date parses only the first 10 characters, so "1980-05-02
                            // 00:00:00" is read as the date alone; a null or empty value gives
                            // DateTime's default, and a non-empty value shorter than 10 characters
                            // throws and aborts the whole record.
                            var contMoni = new ProspectsContatos
                            {
                                CodCliente = cliente.CodCliente,
                                Nome = contato.Nome,
                                Email = contato.Email,
                                Nascimento = string.IsNullOrEmpty(contato.Nascimento) ? new DateTime() : contato.Nascimento.Substring(0, 10).DefaultDateTime(),
                                Celular = contato.Celular,
                                Observacoes = contato.Observacao
                            };
                            // Cell numbers of two characters or fewer are blanked before
                            // formatting.
                            contMoni.Celular = contMoni.Celular.Length > 2 ? contMoni.Celular : "";

                            if (contMoni.Celular.Length == 11)
                            {
                                // Eleven digits are split 2-5-4, so "11912345678" becomes "(11)
                                // 91234-5678".
                                contMoni.Celular = "(" + contMoni.Celular.Substring(0, 2) + ") " + contMoni.Celular.Substring(2, 5) + "-" + contMoni.Celular.Substring(7, 4);
                            }
                            else if (contMoni.Celular.Length == 10)
                            {
                                // Ten digits are split 2-4-4, so "1134567890" becomes "(11)
                                // 3456-7890" with two spaces after the parenthesis; any other
                                // length is kept unformatted.
                                contMoni.Celular = "(" + contMoni.Celular.Substring(0, 2) + ")  " + contMoni.Celular.Substring(2, 4) + "-" + contMoni.Celular.Substring(6, 4);
                            }
                            // Contacts are stored in the prospect-contacts table under the new
                            // customer code, before the customer row itself is persisted.
                            Controller.PersistService(TabelasServiceEnum.ProspectContatos, contMoni);
                        }
                    }

                    cliente.ListaChaves = chavesMoni.Chave;
                    cliente.GeoManual = false;
                    // Geocoding is attempted only when a street is present; street, number, city,
                    // state and country are joined with "+" and commas and spaces also become "+",
                    // so "Rua A", "10", "Centro", "SP" gives "Rua+A+10+Centro+SP+Brasil".
                    if (cliente.Endereco.Length > 0)
                    {
                        GeometryFunction gf = new GeometryFunction((cliente.Endereco + "+" + cliente.NumCasa + "+" + cliente.Cidade + "+" + cliente.Estado + "+Brasil").Replace(",", "+").Replace(" ", "+"));
                        var geom = gf.execute();
                        // With a null result, latitude and longitude keep their defaults.
                        if (geom != null)
                        {
                            cliente.Latitude = geom.latitude;
                            cliente.Longitude = geom.longitude;
                        }
                    }
                    // The customer row is written before the history, contract and tracking rows
                    // that carry its code.
                    Controller.PersistService(TabelasServiceEnum.Clientes, cliente);
                    Controller.PersistService(TabelasServiceEnum.ClientesHistorico, clientesHistorico);
                    Controller.PersistService(TabelasServiceEnum.ClientesContratos, clientesContratos);
                    Controller.PersistService(TabelasServiceEnum.ClientesGr, clientesGR);

                    strRetorno = $"Cliente: {cliente.CodClienteLegado} - {cliente.Nome}";
                }
                else
                {
                    strRetorno = "";
                }

                return strRetorno;
            }
            catch (Exception e)
            {
                // Wraps any failure in a new exception whose text holds the parsed legacy code and
                // the inner message.
                throw new Exception($"Erro ao tentar converter o Cliente: {cli.CodigoCliente.DefaultLong(0)} do Moni!\r\n{e.Message}");
            }
        }
    }
}
