/*
 * Keeps the Global Search company, user and password plus a validation flag in static fields, so
 * every part of the process sees the same values. The strings start empty rather than null and the
 * flag starts false; the setters overwrite without checks, so a null passed in is stored as null.
 */
namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Credenciais do Global Search informadas na conexão e o resultado da sua validação.
    /// </summary>
    public static class GlobalSearchAccessor
    {
        private static string _empresa = "";
        private static string _usuario = "";
        private static string _senha = "";
        private static bool _apiValidation;

        public static string GetEmpresaGlobalSearch() => _empresa;

        public static void SetEmpresaGlobalSearch(string empresa) => _empresa = empresa;

        public static string GetUsuarioGlobalSearch() => _usuario;

        public static void SetUsuarioGlobalSearch(string usuario) => _usuario = usuario;

        public static string GetSenhaGlobalSearch() => _senha;

        public static void SetSenhaGlobalSearch(string senha) => _senha = senha;

        public static bool GetGlobalSearchApiValidation() => _apiValidation;

        public static void SetGlobalSearchApiValidation(bool apiValidation) => _apiValidation = apiValidation;
    }
}
