namespace Quamevik.ConversorPadrao.Domain.Models
{
    /// <summary>
    /// Empresa que está sendo convertida pela tabela do Moni
    /// </summary>
    public class EmpresaMoni
    {
        /// <summary>
        /// Campo do código da empresa
        /// </summary>
        public string CodigoEmpresa;

        /// <summary>
        /// Razão Social da empresa
        /// </summary>
        public string RazaoSocial;
    }
}
