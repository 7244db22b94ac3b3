/*
 * Downloads a remote resource either as text or as bytes. DownloadData saves the bytes into a
 * folder under a name that does not clash with an existing file, and returns that name.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class DownloadHandler
    {
        public static string DownloadData(string path, string nomeArquivo, string url)
        {
            byte[] bytes;
            // The whole response is held in memory before anything is written, so a failed
            // download leaves no partial file behind.
            using (WebClient client = new WebClient())
                bytes = client.DownloadData(url);

            string nomeArquivoFinal = nomeArquivo;
            int versao = 1;

            // Suffixes are always built from the original name. For example, if "a.exe" and "a
            // (1).exe" both exist, the loop tries "a (1).exe" and then settles on "a (2).exe".
            while (File.Exists(path + @"\" + nomeArquivoFinal))
            {
                string[] split = nomeArquivo.Split('.');
                if (split.Length > 0)
                {
                    nomeArquivoFinal = $"{Path.GetFileNameWithoutExtension(nomeArquivo)} ({versao}){Path.GetExtension(nomeArquivo)}";
                    versao++;
                }
                else
                {
                    throw new Exception("Formato do nome do arquivo é inválido.");
                }
            }

            File.WriteAllBytes(path + @"\" + nomeArquivoFinal, bytes);
            // Only the file name is returned, without the folder, so callers must join it to path
            // themselves.
            return nomeArquivoFinal;
        }

        public static string DownloadString(string url)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(url);
        }
    }
}
