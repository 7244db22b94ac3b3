/*
 * Declares login handling. Login returns a bool for a user and password, and the IniciarSessao
 * flag defaults to false. RegistrarLogin and RegistrarLogoff each take a SessaoUsuario.
 */
using Quamevik.ConversorPadrao.Domain.Data.Management;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface ILoginRepositorio
    {
        void RegistrarLogin(SessaoUsuario sessao);
        void RegistrarLogoff(SessaoUsuario sessao);
        bool Login(string usuario, string senha);
        void IniciarSessao(string usuario, bool acessaServiceEmpresa = false);
    }
}
