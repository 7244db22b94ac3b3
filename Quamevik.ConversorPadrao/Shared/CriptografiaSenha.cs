/*
 * Shifts every character code up by 23 using the Visual Basic Asc and Chr functions and
 * concatenates the results. For example, "A" (65) becomes "X" (88).
 */
using System;
using Microsoft.VisualBasic;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class CriptografiaSenha
    {
        public static string Criptografar(string value)
        {
            string cript = "";

            try
            {
                int ascii = 0;
                for (int i = 0; i != value.Length; i++)
                {
                    ascii = Convert.ToInt32(Strings.Asc(value.Substring(i, 1))) + 23;
                    cript = cript + Strings.Chr(ascii).ToString();
                }
                return cript;
            }
            catch (Exception ex)
            {
                // Any error is replaced by a plain Exception that holds the message and source but
                // not the original exception. A null value ends up here too, as the
                // NullReferenceException from value.Length.
                throw new Exception(ex.Message + " - " + ex.Source);
            }
        }
    }
}
