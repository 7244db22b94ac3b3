namespace Quamevik.ServiceTools
{
    public static class Seguranca
    {
        public static string Decripty(string value)
        {
            string descriptytedValue = string.Empty;

            foreach (var b in System.Text.Encoding.Default.GetBytes(value))
            {
                descriptytedValue += ((char)((int)b - 23)).ToString();
            }

            return descriptytedValue;
        }

        public static string Encripty(string value)
        {
            string crypytedValue = string.Empty;

            foreach (var b in System.Text.Encoding.Default.GetBytes(value))
            {
                crypytedValue += ((char)((int)b + 23)).ToString();
            }

            return crypytedValue;
        }
    }
}
