using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quamevik.SysUtils
{
    /// <summary>
    /// Checksums are returned as 32 lowercase hex characters, two per hash byte.
    /// </summary>
    public static class Arquivos
    {
        /// <summary>
        /// Calcula o hash MD5 de uma string
        /// </summary>
        /// <param name="input">conteúdo que seja calcular</param>
        public static string GetMd5Hash(string input) 
        {
            // Each overload creates and disposes its own MD5 instance, so concurrent calls never
            // share hash state.
            using (MD5 md5Hash = MD5.Create()) 
            {
                // Text is hashed as UTF-8 bytes, so "é" contributes two bytes; another encoding
                // would give a different hash.
                return GetMd5Hash(md5Hash, Encoding.UTF8.GetBytes(input));
            }
        }

        /// <summary>
        /// Calcula o hash MD5 de um stream
        /// </summary>
        /// <param name="input">conteúdo que seja calcular</param>
        public static string GetMd5Hash(Stream input) 
        {
            using (MD5 md5Hash = MD5.Create()) 
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Copies from the stream's current position to its end into memory; the whole
                    // content is buffered and the position is left at the end.
                    input.CopyTo(ms); 
                    return GetMd5Hash(md5Hash, ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Calcula o hash MD5 de um array de bytes
        /// </summary>
        /// <param name="md5Hash">Objeto criado do tipo MD5</param>
        /// <param name="input">Bytes de entrada</param>
        public static string GetMd5Hash(MD5 md5Hash, byte[] input)
        {
            // Compute o hash do array de bytes de entrada.
            byte[] data = md5Hash.ComputeHash(input);

            // Crie um StringBuilder para coletar os bytes do hash e criar uma string.
            StringBuilder sBuilder = new StringBuilder();

            // Faça um loop em cada byte do hash para formatar cada um como um número hexadecimal.
            for (int i = 0; i < data.Length; i++)
                sBuilder.Append(data[i].ToString("x2"));

            // Retornar a string hexadecimal.
            return sBuilder.ToString();
        }
    }
}
