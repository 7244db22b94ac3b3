/*
 * Shifts each byte of a string's Encoding.Default form by 23, turning each result directly into a
 * char: Encripty adds 23 and Decripty subtracts it.
 */
namespace Quamevik.ServiceTools
{
    public static class Seguranca
    {
        public static string Decripty(string value)
        {
            string decryptedValue = string.Empty;

            foreach (var b in System.Text.Encoding.Default.GetBytes(value))
            {
                // Example: byte 0x61 (97) becomes char 0x4A (74).
                decryptedValue += ((char)(b - 23)).ToString();
            }

            return decryptedValue;
        }

        public static string Encripty(string value)
        {
            string encryptedValue = string.Empty;

            foreach (var b in System.Text.Encoding.Default.GetBytes(value))
            {
                encryptedValue += ((char)(b + 23)).ToString();
            }

            return encryptedValue;
        }
    }
}
