/*
 * Immutable connection data, built from server, database, user and password; from server, user and
 * password; or from a token alone. Only the four-argument constructor validates, throwing
 * ValidacaoException when every field still holds its placeholder label.
 */
using Quamevik.ConversorPadrao.Domain.Exceptions;

namespace Quamevik.ConversorPadrao.Domain.Dtos.Commons
{
    public class DadosConexaoDto
    {
        public DadosConexaoDto(string servidor, string banco, string usuario, string senha)
        {
            // Rejects only when all four match, with user and password trimmed and server and
            // database not, so ' Senha ' with the other three placeholders throws; a null argument
            // throws NullReferenceException.
            if (servidor.Equals("Servidor") &&
                banco.Equals("Banco") &&
                usuario.Trim() == "Usuário" &&
                senha.Trim() == "Senha")
                throw new ValidacaoException("Preencha os dados para a conexão!");
            Servidor = servidor;
            Banco = banco;
            Usuario = usuario;
            Senha = senha;
        }

        public DadosConexaoDto(string servidor, string usuario, string senha)
        {
            Servidor = servidor;
            Usuario = usuario;
            Senha = senha;
        }

        public DadosConexaoDto(string token)
        {
            Token = token;
        }

        public string Servidor { get; private set; }
        public string Banco { get; private set; }
        public string Usuario { get; private set; }
        public string Senha { get; private set; }
        public string Token { get; private set; }
    }
}
