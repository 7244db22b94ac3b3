/*
 * String helpers for cleaning and checking imported registration data. They strip non-digits, test
 * e-mail and integer text, check a UF against a list, zero-pad CPF/CNPJ and CEP, cut text from the
 * left or right, read "SIM" flags and turn state names into UF codes. AdjustLengthCgcCpf and
 * AdjustCep both start from OnlyNumbers and then pad.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class Generic
    {
        /// <summary>
        /// Remove caracteres da string mantendo somente os digitos númericos.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string OnlyNumbers(this string str)
        {
            // Keeps only characters for which Char.IsDigit is true, so "123.456-78" becomes
            // "12345678". A null str throws.
            return new string(str.Where(x => Char.IsDigit(x)).ToArray());
        }

        /// <summary>
        /// Valida se o formato do email eh valido.
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public static bool IsEmailValid(string email)
        {
            try
            {
                Regex r = new Regex(@"^(;?[a-z0-9áàâãéèêíïóôõöúçñ!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9áàâãéèêíïóôõöúçñ!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\.)+[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?)+$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));

                // A null email throws ArgumentNullException from Match, which the catch below does
                // not handle.
                if (r.Match(email).Success)
                    return true;

            }
            catch (RegexMatchTimeoutException)
            {
                // A match that runs past the timeout counts as invalid.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Valida se uma string eh númerica
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNumeric(this string input)
        {
            try
            {
                // Only text that parses to an Int32 counts as numeric. A sign and surrounding
                // spaces are allowed, so "-5" and " 7 " pass, while "1.5" and "12345678901" (out
                // of range) fail.
                int.Parse(input);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Valida se uma UF eh valida
        /// </summary>
        /// <param name="ufs"></param>
        /// <param name="uf"></param>
        /// <returns></returns>
        public static bool IsUfValid(string uf, List<UFQueryResult> ufs, bool nullable = true)
        {
            // An empty or null uf is accepted only when nullable is true. Otherwise uf must equal
            // an entry's UF exactly, including case.
            if (string.IsNullOrEmpty(uf) && nullable)
                return true;
            else
                return ufs.Where(x => x.UF == uf).FirstOrDefault() != null;
        }

        /// <summary>
        /// Ajusta valores de CGC OU CPF de acordo com o tipo do cliente.
        /// </summary>
        /// <returns></returns>
        public static string AdjustLengthCgcCpf(string cgcCpf)
        {
            try
            {
                string retorno = "";

                // After stripping, text of up to 11 digits is padded to 11 and longer text to 14.
                // For example, "123.456.789-0" gives "1234567890", which becomes "01234567890".
                // More than 14 digits stay unchanged, and input with no digits returns "".
                retorno = OnlyNumbers(cgcCpf);

                if (retorno.Trim() != "")
                {
                    if (retorno.Length <= 11)
                        retorno = retorno.PadLeft(11, '0');
                    else
                        retorno = retorno.PadLeft(14, '0');
                }

                return retorno;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao formatar CNPJ/CPF de Cliente!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adiciona zeros a esquerda ate tamanho 8. Formato de CEP
        /// </summary>
        /// <param name="cep"></param>
        /// <returns></returns>
        public static string AdjustCep(string cep)
        {
            try
            {
                string retorno = "";

                retorno = OnlyNumbers(cep);
                // Digits are padded to 8 only when fewer are present. For example, "1234-567"
                // gives "1234567", which becomes "01234567". Longer or empty results are returned
                // as they are.
                retorno = (retorno.Trim() != "") && (retorno.Length < 8) ? retorno.PadLeft(8, '0') : retorno;
 
                return retorno;
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao formatar CEP de Cliente!\r\n" + ex.Message);
            }
        }

        public static string Left(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            // A negative length is used as its absolute value, so Left("abcdef", -3) returns
            // "abc".
            maxLength = Math.Abs(maxLength);

            return (value.Length <= maxLength
                   ? value
                   : value.Substring(0, maxLength)
                   );
        }

        public static string Right(string value, int size)
        {
            // size is clamped to the string length, so Right("abc", 5) returns "abc". size must
            // not be negative and value must not be null.
            size = value.Length < size ? value.Length : size;
            return value.Substring(value.Length - size);
        }

        public static bool SimNaoToBoolean(string txt)
        {
            // The comparison ignores case through ToUpper, so "sim" and "Sim" give true. Any other
            // text gives false.
            return txt.ToUpper().Equals("SIM");
        }

        public static string EstadoToUF(this string estado)
        {
            // Text of two characters or fewer is returned as it is, so "sc" stays lowercase.
            // Longer names are upper-cased and matched, for some states with or without accents.
            if (estado.Length > 2)
            {
                switch (estado.ToUpper())
                {
                    case "SANTA CATARINA": return "SC";
                    case "PARANÁ":
                    case "PARANA": return "PR";
                    case "RIO GRANDE DO SUL": return "RS";
                    case "SAO PAULO":
                    case "SÃO PAULO": return "SP";
                    case "RIO DE JANEIRO": return "RJ";
                    case "MATO GROSSO": return "MT";
                    case "MATO GROSSO DO SUL": return "MS";
                    case "ESPIRITO SANTO": return "ES";
                    case "BAHIA": return "BA";
                    case "PERNAMBUCO": return "PE";
                    case "SERGIPE": return "SE";
                    case "AMAZONAS": return "AM";
                    case "AMAPA": return "AP";
                    case "PARA":
                    case "PARÁ": return "PA";
                    case "PARAIBA":
                    case "PARAÍBA": return "PB";
                    case "MINAS GERAIS": return "MG";
                    case "MARANHÃO":
                    case "MARANHAO": return "MA";
                    case "RIO GRANDE DO NORTE": return "RN";
                    case "GOIÁS":
                    case "GOIAS": return "GO";
                    case "TOCANTINS": return "TO";
                    case "CEARÁ":
                    case "CEARA": return "CE";
                    case "ALAGOAS": return "AL";
                    case "PIAUI":
                    case "PIAUÍ": return "PI";
                    case "DISTRITO FEDERAL": return "DF";
                    case "RORAIMA": return "RR";
                    case "ACRE": return "AC";
                    case "RONDÔNIA":
                    case "RONDONIA": return "RO";
                    // An unrecognised full name returns an empty string rather than the input.
                    default: return "";
                }
            }

            return estado;
        }
    }
}
