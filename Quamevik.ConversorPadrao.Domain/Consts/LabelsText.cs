/*
 * Fixed Portuguese label texts held as compile-time constants; the first four equal the
 * placeholder strings that DadosConexaoDto compares its connection arguments against.
 */
namespace Quamevik.ConversorPadrao.Domain.Consts
{
    public static class LabelsText
    {
        public const string Servidor = "Servidor";
        public const string Banco = "Banco";
        public const string Usuario = "Usuário";
        public const string Senha = "Senha";
        public const string Empresa = "Empresa";
        public const string ServidorErp = "Servidor ERP";
        public const string ServidorInt = "Servidor Integração";
        /// <summary>
        /// Prompt texts asking for a release justification and for a migration id.
        /// </summary>
        public const string TituloSolicitaLiberacao = "Informe a justificativa para a liberação:";
        public const string TituloAddMigracao = "Informe o IdMigração:";
    }
}
