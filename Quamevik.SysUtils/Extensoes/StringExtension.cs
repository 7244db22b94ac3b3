using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Quamevik.SysUtils.Extensoes
{
    public static class StringExtension
    {
        /// <summary>
        /// Remove a acentuação de uma string
        /// </summary>
        public static string RemoverAcentuacao(this string value)
        {
            // FormD splits "é" into 'e' plus a combining accent, so dropping the nonspacing marks
            // keeps the base letter.
            var normalizedString = value.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (var chars in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(chars);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(chars);
                }
            }

            // Recomposes whatever remains into FormC so the result compares equal to normally
            // typed text.
            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Remove caracteres especiais de uma string
        /// </summary>
        public static string RemoveCaracteresEspeciais(this string value)
        {
            // \w keeps letters, digits and underscore; spaces are removed too, so "ação x" becomes
            // "açãox".
            return Regex.Replace(value, @"[^\w]", string.Empty);
        }

        /// <summary>
        /// Substitui caracteres especiais de uma string por outro caractere
        /// </summary>
        public static string SubstituirCaracteresEspeciais(this string value, char newChar)
        {
            return Regex.Replace(value, @"[^\w]", newChar.ToString());
        }

        /// <summary>
        /// Remove espaços em branco e coloca a primeira letra minuscula (i.e: 'nomePessoa')
        /// </summary>
        /// <param name="value">Value</param>
        public static string ToCamelCase(this string value)
        {
            return ToCamelCase(value, false);
        }

        /// <summary>
        /// Remove espaços em branco e coloca a primeira letra minuscula (i.e: 'nomePessoa')
        /// </summary>
        public static string ToCamelCase(this string value, bool removerPontuacao)
        {
            // Title-casing uses the current culture, so results can differ between machines; only
            // the first letter of each word is raised, and all-uppercase words stay unchanged.
            var _value = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.Trim());

            // Accents are removed before special characters, so "ç" survives as "c".
            _value = removerPontuacao
                ? RemoveCaracteresEspeciais(RemoverAcentuacao(_value)) : _value;

            // Guards against empty input, where indexing the first character would throw.
            if (_value.Length > 0)
                _value = char.ToLowerInvariant(_value[0]) + _value.Substring(1);

            // Spaces are removed last, so with punctuation kept "nome pessoa" becomes
            // "nomePessoa".
            return _value.Replace(" ", "");
        }

        /// <summary>
        /// Remove espaços em branco e coloca todas as palavras iniciadas com letras maiusculas (i.e: 'NomePessoa')
        /// </summary>
        public static string ToPascalCase(this string value)
        {
            return ToPascalCase(value, false);
        }

        /// <summary>
        /// Remove espaços em branco e coloca todas as palavras iniciadas com letras maiusculas (i.e: 'NomePessoa')
        /// </summary>
        public static string ToPascalCase(this string value, bool removerPontuacao)
        {
            var _value = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.Trim());

            _value = removerPontuacao
                ? RemoveCaracteresEspeciais(RemoverAcentuacao(_value)) : _value;

            return _value.Replace(" ", "");
        }

        /// <summary>
        /// Remove ocorrências de espaços e coloca underscore (i.e: nome_da_pessoa)
        /// </summary>
        public static string ToSnakeCase(this string value)
        {
            return ToSnakeCase(value, false);
        }

        /// <summary>
        /// Remove ocorrências de espaços e coloca underscore (i.e: nome_da_pessoa)
        /// </summary>
        public static string ToSnakeCase(this string value, bool removerPontuacao)
        {
            var _value = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.Trim());

            // Spaces are already replaced by '_' here, so the final Replace only affects the case
            // where punctuation is kept.
            _value = removerPontuacao
                ? SubstituirCaracteresEspeciais(RemoverAcentuacao(_value), '_') : _value;

            // ToLower uses the current culture; "Nome Da Pessoa" becomes "nome_da_pessoa".
            return _value.ToLower().Replace(" ", "_");
        }
    }
}
