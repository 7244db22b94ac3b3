using System.Configuration;

namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Token e empresa do Sigma Cloud escolhidos na conexão, e o log que a conversão acumula; o
    /// endereço da API vem da configuração.
    /// </summary>
    public static class SigmaCloudAccessor
    {
        private static string _token = "";
        private static int _empresa;
        private static bool _apiValidation;
        private static string _logPosConversao = "";

        public static string GetUrlSigmaCloud() => ConfigurationManager.AppSettings["UrlSigmaCloud"] ?? "https://api.sigmacloud.example";

        public static string GetTokenSigmaCloud() => _token;

        public static void SetTokenSigmaCloud(string token) => _token = token;

        public static int GetEmpresaSigmaCloud() => _empresa;

        public static void SetEmpresaSigmaCloud(int empresa) => _empresa = empresa;

        public static bool GetSigmaCloudApiValidation() => _apiValidation;

        public static void SetSigmaCloudApiValidation(bool apiValidation) => _apiValidation = apiValidation;

        public static string GetLogPosConversaoSigmaCloud() => _logPosConversao;

        public static void SetLogPosConversaoSigmaCloud(string log) => _logPosConversao += log;

        public static void ClearLogPosConversãoSigmaCloud() => _logPosConversao = "";
    }
}
