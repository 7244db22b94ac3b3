/*
 * Checks the web API login and the update helpers against the service addresses in configuration.
 * A wrong password raises an exception about invalid credentials, while a right one opens a
 * converter-admin session. The local version file is compared with the published one. Downloading
 * the template twice gives the second copy a numbered name and leaves the first file in place.
 */
using System;
using System.IO;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Shared;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>The web services, reached through the addresses of stubs/Servicos.config.</summary>
    [Collection("ERP")]
    public class ServicosWebTests
    {
        [Fact]
        public void LoginPelaApi_AdminDaEmpresaEntraESenhaErradaERecusada()
        {
            var controller = InfraController.Instancia;

            // Unlike an ERP login, a failed API login throws.
            var recusa = Assert.Throws<Exception>(() => controller.LoginUsuario("tester@empresa.example", "errada"));
            Assert.Contains("inválidos", recusa.Message);

            Assert.True(controller.LoginUsuario("tester@empresa.example", "Teste@123"));
            var sessao = SessaoUsuario.Instancia;
            Assert.True(sessao.AdminConversor);
            Assert.Equal("tester@empresa.example", sessao.Usuario);
        }

        [Fact]
        public void Atualizacao_ComparaVersaoEBaixaModeloSemSobrescrever()
        {
            File.WriteAllText("ConversorPadraoVersion.txt", "1.0.0.0");
            Assert.True(AtualizacaoHandler.ValidarVersao());
            File.WriteAllText("ConversorPadraoVersion.txt", "0.9.0.0");
            Assert.False(AtualizacaoHandler.ValidarVersao());
            File.WriteAllText("ConversorPadraoVersion.txt", "1.0.0");
            Assert.False(AtualizacaoHandler.ValidarVersao());

            var pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var url = System.Configuration.ConfigurationManager.AppSettings["UrlPlanilha"];
            Assert.Equal("Service_PlanilhaPadrao.xlsx", DownloadHandler.DownloadData(pasta, "Service_PlanilhaPadrao.xlsx", url));
            // With the name already taken, " (1)" goes before the extension and the returned name
            // is the file actually written.
            Assert.Equal("Service_PlanilhaPadrao (1).xlsx", DownloadHandler.DownloadData(pasta, "Service_PlanilhaPadrao.xlsx", url));
            // The file is opened as a workbook to confirm the download is the template, with its
            // header in CHAVES_MONITORAMENTO.
            using (var modelo = new OfficeOpenXml.ExcelPackage(new FileInfo(Path.Combine(pasta, "Service_PlanilhaPadrao (1).xlsx"))))
                Assert.Equal("COD_PESSOA_LEGADO", modelo.Workbook.Worksheets["CHAVES_MONITORAMENTO"].Cells[1, 1].Value);
        }
    }
}
