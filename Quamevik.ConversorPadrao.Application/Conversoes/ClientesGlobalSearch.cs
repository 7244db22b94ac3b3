/*
 * Turns one Global Search Cliente into a brand-new Clientes record and inserts it together with a
 * history entry, an empty contract and a ClientesGR entry with UsaGR and PossuiParticulares set.
 * Each call draws a fresh CodCliente, and no lookup of an existing client is made. Situation,
 * result centre, occupation, type and billing type get fixed values, and the billing address
 * copies the main address.
 */
using System;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Application.WsClienteTelvoTra;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Shared;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;

namespace Quamevik.ConversorPadrao.Application.Conversoes
{
    public static class ClientesGlobalSearch
    {
        private static InfraController Controller => InfraController.Instancia;

        /// <summary>
        /// Returns a summary built from the source id, not the new client code. Any failure is
        /// rethrown with the source id and the inner message only.
        /// </summary>
        public static string ConvertClientGlobalSearch(Cliente cli, string conversionUser, long codUnidade)
        {
            try
            {
                // Null source fields become empty strings through DefaultString(""). The state
                // passes through EstadoToUF, and the phones and fax keep only digits. Nome and
                // Fantasia each fall back to the other column: an empty RazaoSocial with
                // NomeFantasia "Loja X" gives both the value "Loja X".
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

                    CodClienteLegado = cli.IdClienteTelvotra.DefaultString(""),
                    Bairro = cli.Bairro.DefaultString(""),
                    Cidade = cli.Cidade.DefaultString(""),
                    Estado = Generic.EstadoToUF(cli.Estado.DefaultString("")),
                    Nome = cli.RazaoSocial.DefaultString("") == "" ? cli.NomeFantasia.DefaultString("") : cli.RazaoSocial.DefaultString(""),
                    Fantasia = cli.NomeFantasia.DefaultString("") == "" ? cli.RazaoSocial.DefaultString("") : cli.NomeFantasia.DefaultString(""),
                    RG = cli.NumeroRg.DefaultString(""),
                    CGCCPF = cli.NumeroDocumento.DefaultString(""),
                    InscricaoEstadual = cli.InscricaoEstadual.DefaultString(""),
                    InscricaoMunicipal = cli.InscricaoMunicipal.DefaultString(""),
                    Email = cli.Email.DefaultString(""),
                    HomePage = cli.Homepage.DefaultString(""),
                    Fone1 = Generic.OnlyNumbers(cli.Telefone1.DefaultString("")),
                    Fone2 = Generic.OnlyNumbers(cli.Telefone2.DefaultString("")),
                    Celular = Generic.OnlyNumbers(cli.Telefone3.DefaultString("")),
                    Fax = Generic.OnlyNumbers(cli.Fax.DefaultString("")),
                    CEP = cli.Cep.DefaultString(""),
                    Endereco = cli.Rua.DefaultString(""),
                    NumCasa = cli.Numero.DefaultString(""),
                    ComplEndereco = cli.Complemento.DefaultString(""),
                };

                // The billing block mirrors the main address, number, e-mail and first phone.
                // ComplEndereco is not copied to ComplementoEndCobranca here.
                c.EnderecoCobranca = c.Endereco;
                c.BairroCobranca = c.Bairro;
                c.CEPCobranca = c.CEP;
                c.EstadoCobranca = c.Estado;
                c.Praca = c.Cidade;
                c.NumCasaCobranca = c.NumCasa;
                c.EmailCobranca = c.Email;
                c.TelefoneCobranca = c.Fone1;

                var hist = new ClientesHistorico
                {
                    CodCliente = c.CodCliente,
                    Usuario = conversionUser,
                    Data = DateTime.Now,
                    Motivo = "Cadastro gerado por Conversao Global Search".ToUpper()
                };

                var contrato = new ClientesContratos
                {
                    CodCliente = c.CodCliente
                };

                var gr = new ClientesGR
                {
                    CodCliente = c.CodCliente,
                    UsaGR = true,
                    PossuiParticulares = true
                };

                // The client row is written first, then the three dependent rows that share its
                // CodCliente.
                Controller.PersistService(TabelasServiceEnum.Clientes, c);
                Controller.PersistService(TabelasServiceEnum.ClientesHistorico, hist);
                Controller.PersistService(TabelasServiceEnum.ClientesContratos, contrato);
                Controller.PersistService(TabelasServiceEnum.ClientesGr, gr);

                return "Cliente: " + c.CodClienteLegado + " - " + c.Nome;
            }
            catch (Exception e)
            {                
                throw new Exception($"Erro ao tentar converter o Cliente: {cli.IdClienteTelvotra} do Global Search\r\n{e.Message}");
            }
        }
    }
}
