using System;
using System.IO;
using System.Text;

namespace Quamevik.SysUtils.IO
{
    /// <summary>
    /// Leitura de arquivos .ini: seções e chaves sem distinção de maiúsculas, valores sem os
    /// espaços das pontas; seção ou chave ausente dá string vazia.
    /// </summary>
    public class IniFile
    {
        private readonly string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(_path))
                return string.Empty;

            string atual = null;
            foreach (var linha in File.ReadAllLines(_path, Encoding.Default))
            {
                var texto = linha.Trim();
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                    atual = texto.Substring(1, texto.Length - 2).Trim();
                else if (string.Equals(atual, section, StringComparison.OrdinalIgnoreCase) && texto.Contains("="))
                {
                    var pos = texto.IndexOf('=');
                    if (string.Equals(texto.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return texto.Substring(pos + 1).Trim();
                }
            }
            return string.Empty;
        }
    }
}
