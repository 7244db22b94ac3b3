/*
 * Checks whether the installed version matches the one published at a remote address, and can
 * download and start the setup program. Both addresses come from the UrlVersao and UrlSetup app
 * settings, with built-in fallbacks. ValidarVersao needs the version file beside the working
 * directory.
 */
using Quamevik.SysUtils.IO;
using System;
using System.IO;
using System.Linq;
using System.Configuration;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class AtualizacaoHandler
    {
        private const string NomeSetup = "SetupConversor.exe";
        private const string NomeArquivoVersao = "ConversorPadraoVersion.txt";
        private static readonly string UrlVersao = ConfigurationManager.AppSettings["UrlVersao"] ?? "https://updates.example/instaladores/conversor-padrao/latest/ConversorPadraoVersion.txt";
        private static readonly string UrlSetup = ConfigurationManager.AppSettings["UrlSetup"] ?? "https://updates.example/instaladores/conversor-padrao/latest/ConversorPadraoSetup.exe";

        public static bool ValidarVersao()
        {
            string versaoAtual = DownloadHandler.DownloadString(UrlVersao);
            // The path is relative to the process's current directory, not the executable's
            // folder.
            string[] fileContent = File.ReadAllLines(@".\" + NomeArquivoVersao);

            // Only the first line of each side is compared, after trimming. Trim also strips a
            // trailing '\r' left by splitting CRLF text on '\n'.
            return versaoAtual.Split('\n').First().Trim() == fileContent.First().Trim();
        }

        public static void AtualizarVersao()
        {
            string fullFileName = DownloadHandler.DownloadData(Path.GetTempPath(), NomeSetup, UrlSetup);
            // DownloadData returns only the final file name, which may carry a " (n)" suffix, so
            // it is joined back to the temp path here.
            System.Diagnostics.Process.Start(Path.GetTempPath() + @"\" + fullFileName);
        }
    }
}
