using System.IO;
using System.Linq;

namespace Quamevik.SysUtils
{
    /// <summary>
    /// Auxiliares para controle de acesso a pastas e subdiretorios
    /// </summary>
    public static class Diretorio
    {
        private static bool EDelimitador(string value, int index)
        {
            // An empty string yields false, so the result becomes just the separator.
            if (index <= 0 || index > value.Length)
                return false;

            // Only the last character is checked; an alternate separator such as '/' on Windows
            // still gets another separator appended.
            return value.Last().Equals(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Adiciona um delimitador de diretório ao final de uma string de diretorio (i.e: C:\pasta\).
        /// </summary>
        /// <param name="value">Diretório que receberá o separador</param>
        public static string AdicionarSeparadorDiretorio(string value)
        {
            string _value = value;

            if (!EDelimitador(_value, _value.Length))
                _value = string.Format("{0}{1}", _value, Path.DirectorySeparatorChar);

            return _value;
        }
    }
}
