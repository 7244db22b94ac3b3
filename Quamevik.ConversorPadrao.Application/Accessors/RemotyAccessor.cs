/*
 * Stores the Remoty token, its validation flag and a post-conversion log in static fields shared
 * by the process. The API address is read from the UrlRemoty appSettings key on each call and
 * falls back to a fixed address when the key is absent.
 */
using System.Configuration;

namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Token do Remoty validado na conexão; o endereço da API vem da configuração.
    /// </summary>
    public static class RemotyAccessor
    {
        /// <summary>
        /// Starts empty, not null, until SetTokenRemoty stores a value.
        /// </summary>
        private static string _token = "";
        private static bool _apiValidation;
        private static string _logPosConversao = "";

        public static string GetUrlRemoty() => ConfigurationManager.AppSettings["UrlRemoty"] ?? "https://api.remoty.example";

        public static string GetTokenRemoty() => _token;

        public static void SetTokenRemoty(string token) => _token = token;

        public static bool GetRemotyApiValidation() => _apiValidation;

        public static void SetRemotyApiValidation(bool apiValidation) => _apiValidation = apiValidation;

        public static void ClearLogPosConversãoRemoty() => _logPosConversao = "";
    }
}
