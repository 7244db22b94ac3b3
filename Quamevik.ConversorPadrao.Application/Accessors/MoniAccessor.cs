/*
 * Stores the Moni connection settings as static auto-properties shared by the whole process, with
 * a second server and validation flag under the Int-suffixed names. LogPosConversaoMoni can be set
 * only inside the class; outside code can read it or clear it to empty.
 */
namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Servidores e credenciais do Moni validados na conexão e a empresa escolhida.
    /// </summary>
    public static class MoniAccessor
    {
        public static bool IsValidated { get; set; }
        public static bool IsValidatedInt { get; set; }
        public static string ServidorMoni { get; set; } = "";
        public static string ServidorMoniInt { get; set; } = "";
        public static string UsuarioMoni { get; set; } = "";
        public static string SenhaMoni { get; set; } = "";
        public static int EmpresaMoni { get; set; }
        public static string LogPosConversaoMoni { get; private set; } = "";

        public static void ClearLogPosConversãoMoni() => LogPosConversaoMoni = "";
    }
}
