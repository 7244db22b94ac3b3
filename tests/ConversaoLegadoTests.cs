using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Controllers;
using Quamevik.ConversorPadrao.Application.Controllers.Api;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Readings;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>
    /// Jobs 23–26: each legacy system read from the web stand-in (store.json) with the accessors set as
    /// its connection view sets them, and converted into the ERP as the conversion view runs it, under a
    /// new migration in unit 1. The legacy data is fixed, so rows are picked by this run's migration.
    /// </summary>
    [Collection("ERP")]
    public class ConversaoLegadoTests
    {
        /// <summary>
        /// Reads results from the ERP database the fixture points at.
        /// </summary>
        private readonly ServiceContext erp = new ServiceContext(ErpFixture.Conexao);
        /// <summary>
        /// Trailing slashes are trimmed so that appending "/moni" yields a single separator.
        /// </summary>
        private static readonly string Servidor = ConfigurationManager.AppSettings["UrlLogin"].TrimEnd('/');
        /// <summary>
        /// Two Sigma Cloud tokens and a Remoty token. The second Sigma Cloud token is the one used
        /// for company 12 in SigmaCloud_ConverteClientesEChavesDaEmpresaEscolhida.
        /// </summary>
        private const string TokenSigma = "sgc_live_4f1e2d3c4b5a69788796a5b4c3d2e1f0", TokenSigma12 = "sgc_live_0a9b8c7d6e5f40312f3e4d5c6b7a8980", TokenRemoty = "rmt_7f3c9a1e5b2d4c6a8e0f1a2b3c4d5e6f";

        // Under Mono the first SOAP proxy installs System.Web's configuration system, which in the test
        // runner's AppDomain reads the runner's config instead of this one: build one and keep the client system.
        static ConversaoLegadoTests()
        {
            // Reads the private static field through reflection. The null-conditional calls below
            // make this a no-op when the field is absent.
            var sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            var cliente = sistema?.GetValue(null);
            // The SOAP client type is loaded by its assembly-qualified name and instantiated only
            // so that its construction happens here, before the saved system is put back.
            Activator.CreateInstance(Type.GetType("Quamevik.ConversorPadrao.Application.WsClienteTelvoTra.WSCliente, Quamevik.ConversorPadrao.Application"));
            // Restores the configuration system captured before the proxy was built.
            sistema?.SetValue(null, cliente);
        }

        /// <summary>The conversion view's sequence under a new migration; gives the migration's CodInterno.</summary>
        private static int Converter(LegacyType legado, Conversao conversao, out ConversaoResult resultado, out LogConversao log)
        {
            // Records the migration in InfraController.IdMigracao and sets the legacy type and
            // unit 1.
            ConversaoPlanilha.NovaMigracao("LEGADO-", legado);
            // The same UctDadosConversao entry point that the sheet tests use, with an empty
            // inconsistency folder and a different final flag.
            resultado = UctDadosConversao.Converter(legado, conversao, ConversaoPlanilha.Progresso(), 1, "", null, false, true, out log);
            // Item1 is the CodInterno that NovaMigracao stored for the migration opened above.
            return InfraController.IdMigracao.Item1;
        }

        // long: ServiceContext sends an int 0 as NULL.
        private string[] Linhas(string sql, long valor) =>
            erp.Query(sql, new { valor }).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();

        /// <summary>
        /// Legacy code, name, CPF/CNPJ, unit and registering user of each client written under the
        /// migration.
        /// </summary>
        private string[] Clientes(int migracao) => Linhas("SELECT CodClienteLegado, Nome, CGCCPF, Unidade, UsuárioCadastro FROM Clientes WHERE CodMigracao = @valor ORDER BY CodClienteLegado", migracao);

        /// <summary>
        /// Each key row paired with its client's legacy code, ordered so that a client's several
        /// keys and partitions compare deterministically.
        /// </summary>
        private string[] Chaves(int migracao) => Linhas("SELECT c.CodClienteLegado, k.Chave, k.Partição FROM Chaves k JOIN Clientes c ON c.CodCliente = k.CodCliente WHERE c.CodMigracao = @valor ORDER BY c.CodClienteLegado, k.Chave, k.Partição", migracao);

        [Fact]
        public void GlobalSearch_ConverteClientesVeiculosERastreadoresDaEmpresa()
        {
            GlobalSearchAccessor.SetEmpresaGlobalSearch("RASTREAR");
            GlobalSearchAccessor.SetUsuarioGlobalSearch("integra.conversor");
            GlobalSearchAccessor.SetSenhaGlobalSearch("Gs#2024");
            GlobalSearchAccessor.SetGlobalSearchApiValidation(true);
            // Vehicles and trackers are picked afterwards by CodInterno above these baselines.
            // COALESCE turns an empty table into 0, and the long type keeps that 0 from being
            // bound as NULL.
            long ultimoRastreador = Convert.ToInt64(erp.ExecuteScalar("SELECT COALESCE(MAX(CodInterno), 0) FROM GRRastreador"));
            long ultimoVeiculo = Convert.ToInt64(erp.ExecuteScalar("SELECT COALESCE(MAX(CodInterno), 0) FROM GRVeículos"));

            int migracao = Converter(LegacyType.GlobalSearch, new Conversao { Clientes = true, Veiculos = true, Rastreadores = true }, out var resultado, out _);

            // The counts come from the result object, independently of the row checks below.
            Assert.Equal(new[] { 3, 4, 4 }, new[] { resultado.ClientesConverted, resultado.VeiculosConverted, resultado.RastreadoresConverted });
            // Only the first two fields, legacy code and name, are compared here.
            Assert.Equal(new[] { "15001|Transportadora Rápido Campinas Ltda", "15002|Carlos Eduardo Mendes", "15003|Laticínios Vale Verde Ltda" },
                Clientes(migracao).Select(l => string.Join("|", l.Split('|').Take(2))));
            // Every client lands in unit 1 under the legacy system's conversion user.
            Assert.All(Clientes(migracao), l => Assert.EndsWith("|1|CONVERTE - GLOBAL SEARCH", l));
            // Each new vehicle belongs to a converted client with its legacy client id.
            Assert.Equal(new[] { "81001|FTR3B45|15001", "81002|GHJ7C21|15001", "81003|EZP1D09|15002", "81004|HMN4E88|15003" },
                Linhas("SELECT v.CodVeiculoLegado, v.Placa, c.CodClienteLegado FROM GRVeículos v JOIN Clientes c ON c.CodCliente = v.Cliente WHERE v.CodInterno > @valor ORDER BY v.CodVeiculoLegado", ultimoVeiculo));
            // Model from ListaModelos, chip from the module's last segment; three of the four sit in a converted vehicle.
            Assert.Equal(new[] { "RT-50001|0351|GT06N|81001", "RT-50002|2288|ST340|81002", "RT-50003|0777|GT06 Mini|81003", "RT-50004|1204|TK303G|" },
                Linhas(@"SELECT r.CodRastreadorLegado, r.IDChip, r.Modelo, v.CodVeiculoLegado FROM GRRastreador r LEFT JOIN GRVeículosRastreador vr ON vr.CodRastreador = r.CodInterno
                    LEFT JOIN GRVeículos v ON v.CodInterno = vr.CodVeículo WHERE r.CodInterno > @valor ORDER BY r.CodRastreadorLegado", ultimoRastreador));

            // FROTASEG's only client is never converted: its vehicle is left out, not written under client "0".
            GlobalSearchAccessor.SetEmpresaGlobalSearch("FROTASEG");
            // Switches to the second company, whose only client is never converted.
            GlobalSearchAccessor.SetUsuarioGlobalSearch("admin.frota");
            GlobalSearchAccessor.SetSenhaGlobalSearch("Frota@55");
            // The baseline is taken again after the first conversion. No COALESCE is needed
            // because vehicles now exist.
            ultimoVeiculo = Convert.ToInt64(erp.ExecuteScalar("SELECT MAX(CodInterno) FROM GRVeículos"));
            Converter(LegacyType.GlobalSearch, new Conversao { Veiculos = true }, out resultado, out _);
            // Only vehicles are ticked. With no converted client to attach to, the vehicle is
            // neither counted nor written.
            Assert.Equal(0, resultado.VeiculosConverted);
            // No vehicle row at all appears above the baseline, so none was written with an empty
            // or "0" client.
            Assert.Empty(Linhas("SELECT Cliente FROM GRVeículos WHERE CodInterno > @valor", ultimoVeiculo));

            // A company with nothing to read: each reading stops after its first, empty page.
            GlobalSearchAccessor.SetEmpresaGlobalSearch("VAZIA");
            // A third company that has no data.
            GlobalSearchAccessor.SetUsuarioGlobalSearch("vazia.conta");
            GlobalSearchAccessor.SetSenhaGlobalSearch("Vazia#1");
            // The readings are called directly, without any conversion, and each one returns an
            // empty collection.
            Assert.Empty(GlobalSearchReadings.GetClientsGlobalSearch());
            Assert.Empty(GlobalSearchReadings.GetVehiclesGlobalSearch());
            Assert.Empty(GlobalSearchReadings.GetTrackersGlobalSearch());
        }

        [Fact]
        public void Moni_ConverteClientesChavesEContatosDaEmpresaEscolhida()
        {
            MoniAccessor.ServidorMoni = Servidor + "/moni";
            MoniAccessor.ServidorMoniInt = Servidor + "/moni-integracao";
            MoniAccessor.UsuarioMoni = "conversor";
            MoniAccessor.SenhaMoni = "Moni@2024";
            // Both flags are set as if both connection checks had passed.
            MoniAccessor.IsValidated = MoniAccessor.IsValidatedInt = true;
            MoniAccessor.EmpresaMoni = 1;

            int migracao = Converter(LegacyType.MoniSoftware, new Conversao { Clientes = true, Chaves = true }, out var resultado, out _);

            // Three clients, three keys and three contacts are counted.
            Assert.Equal(new[] { 3, 3, 3 }, new[] { resultado.ClientesConverted, resultado.ChavesConverted, resultado.PessoasContatosConverted });
            Assert.Equal(new[]
            {
                "1001|Padaria Pão Dourado Ltda|75.749.118/0001-16|1|CONVERTE - MONI",
                "1002|Marcos Antônio Ribeiro|526.018.159-06|1|CONVERTE - MONI",
                "1003|Farmácia Bem Estar Campinas Ltda|62.527.601/0001-04|1|CONVERTE - MONI",
            }, Clientes(migracao));
            // One key per client, with its partition. Partitions repeat across clients.
            Assert.Equal(new[] { "1001|1A2F|001", "1002|2B07|002", "1003|3C11|001" }, Chaves(migracao));
            // Contacts come back per client: the first client has two, the second has one with its
            // own name, and the third has none.
            Assert.Equal(new[] { "1001|Fernanda Lima|(11) 97654-3210", "1001|José Carlos Almeida|(11) 98765-1234", "1002|Marcos Antônio Ribeiro|(11) 99123-4567" },
                Linhas("SELECT c.CodClienteLegado, p.Nome, p.Celular FROM ProspectsContatos p JOIN Clientes c ON c.CodCliente = p.CodCliente WHERE c.CodMigracao = @valor ORDER BY c.CodClienteLegado, p.Nome", migracao));

            // Keys unticked: none is saved, none is counted.
            migracao = Converter(LegacyType.MoniSoftware, new Conversao { Clientes = true }, out resultado, out _);
            // This second run, under a fresh migration, does not tick keys, so the count stays at
            // 0.
            Assert.Equal(0, resultado.ChavesConverted);
            // No key rows exist for the new migration either.
            Assert.Empty(Chaves(migracao));
        }

        [Fact]
        public void Remoty_ConverteUsuariosEEquipamentosDoToken()
        {
            // The token and validation flag as set by the connection view, with no company chosen.
            RemotyAccessor.SetTokenRemoty(TokenRemoty);
            RemotyAccessor.SetRemotyApiValidation(true);

            int migracao = Converter(LegacyType.Remoty, new Conversao { Clientes = true, Chaves = true }, out var resultado, out _);

            // Three clients and four keys, because the first client has two keys.
            Assert.Equal(new[] { 3, 4 }, new[] { resultado.ClientesConverted, resultado.ChavesConverted });
            Assert.Equal(new[]
            {
                "501|AUTO POSTO SERRA GAÚCHA LTDA|97.465.075/0001-80|1|CONVERTE - REMOTY",
                "502|ANA PAULA ZANELLA|186.091.390-34|1|CONVERTE - REMOTY",
                "503|CLÍNICA ODONTOLÓGICA SORRISO LTDA|29.170.342/0001-31|1|CONVERTE - REMOTY",
            }, Clientes(migracao));
            // Every key is in partition 001, and the first client has two of them.
            Assert.Equal(new[] { "501|3A01|001", "501|3A02|001", "502|3B15|001", "503|4C20|001" }, Chaves(migracao));
        }

        [Fact]
        public void SigmaCloud_ConverteClientesEChavesDaEmpresaEscolhida()
        {
            SigmaCloudAccessor.SetTokenSigmaCloud(TokenSigma);
            SigmaCloudAccessor.SetSigmaCloudApiValidation(true);
            // Picks company 10, one of the two companies that this token's API check lists.
            SigmaCloudAccessor.SetEmpresaSigmaCloud(10);

            // The log is kept so that the rejected key can be found in it.
            int migracao = Converter(LegacyType.SigmaCloud, new Conversao { Clientes = true }, out _, out var log);

            // 7003 is disabled; 7004's key "A1B2C3" is too long for the ERP, so it only goes to the log.
            Assert.Equal(new[] { "7001", "7002", "7004", "7005" }, Clientes(migracao).Select(l => l.Split('|')[0]));
            // Every client lands in unit 1 under the conversion user.
            Assert.All(Clientes(migracao), l => Assert.EndsWith("|1|CONVERTE - SIGMA CLOUD", l));
            // Client 7004 has no key row, and the other clients' keys keep their partitions: 7001
            // has two and 7005 has three.
            Assert.Equal(new[] { "7001|1A20|001", "7001|1A20|002", "7002|1A21|001", "7005|2B31|001", "7005|2B31|002", "7005|2B31|003" }, Chaves(migracao));
            // The rejected key appears in the conversion log text.
            Assert.Contains("A1B2C3", log.Log);

            // Company 12's clients (read with its token) converted for company 1: "1" is part of "12", but no account is in company 1.
            SigmaCloudAccessor.SetTokenSigmaCloud(TokenSigma12);
            // The migration is opened directly because this step calls the controller instead of
            // UctDadosConversao.
            ConversaoPlanilha.NovaMigracao("LEGADO-", LegacyType.SigmaCloud);
            var controller = new ConversaoController(ConversaoPlanilha.Progresso());
            // The data is read with company 12, and the conversion call is made with company
            // argument 1.
            controller.ConverterSigmaCloud(controller.DadosConverterSigmaCloud(new Conversao { Clientes = true }, new ConversaoResult(), 12), false, 1, new ConversaoResult(), 1);
            // The migration opened for this step has no clients.
            Assert.Empty(Clientes(InfraController.IdMigracao.Item1));
        }

        [Fact]
        public void ApiController_AceitaCredencialBoaERecusaErrada()
        {
            var api = new ApiController();
            // Item1 tells whether the token was accepted, and Item2 lists the companies available
            // to it.
            var sigma = api.VerifyApiSigmaCloud(TokenSigma);
            Assert.True(sigma.Item1);
            Assert.Equal(new[] { "10", "11" }, sigma.Item2.Select(e => e.id));
            // Appending a single character is enough for the token to be refused.
            Assert.False(api.VerifyApiSigmaCloud(TokenSigma + "x").Item1);

            // The Moni check returns its flag in Item2 and the company list in Item1, the reverse
            // of the Sigma Cloud tuple.
            var moni = api.VerificaApiMoni(Servidor + "/moni", "conversor", "Moni@2024", false);
            Assert.True(moni.Item2);
            Assert.Equal(3, moni.Item1.Count);
            // The integration server is checked with the last argument set to true.
            Assert.True(api.VerificaApiMoni(Servidor + "/moni-integracao", "conversor", "Moni@2024", true).Item2);
            Assert.False(api.VerificaApiMoni(Servidor + "/moni", "conversor", "errada", false).Item2);

            // The Remoty check takes the token together with the URL read from RemotyAccessor.
            Assert.True(api.VerifyApiRemoty(TokenRemoty, RemotyAccessor.GetUrlRemoty()));
            Assert.False(api.VerifyApiRemoty("rmt_invalido", RemotyAccessor.GetUrlRemoty()));

            // GlobalSearch has no ApiController check: its connection view calls the web services, and the read refuses a wrong password.
            GlobalSearchAccessor.SetEmpresaGlobalSearch("RASTREAR");
            GlobalSearchAccessor.SetUsuarioGlobalSearch("integra.conversor");
            GlobalSearchAccessor.SetSenhaGlobalSearch("errada");
            // ThrowsAny accepts any exception type, so only the message text is checked.
            Assert.Contains("Login, senha ou empresa inválidos", Assert.ThrowsAny<Exception>(() => GlobalSearchReadings.GetClientsGlobalSearch()).Message);
        }
    }
}
