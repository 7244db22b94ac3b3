/*
 * Result of IClientesRepositorio.ClienteUsuarioCadastro, holding one user name.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class UsuarioCadastroQueryResult
    {
        public string Usuario { get; set; }
    }
}
