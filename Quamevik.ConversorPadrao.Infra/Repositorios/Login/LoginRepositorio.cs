/*
 * Authenticates users either through an external login API or against the Senhas table, fills the
 * SessaoUsuario.Instancia session, and posts login and logout events to a metrics endpoint. Login
 * routes by user name: names containing the company domain go to LoginApi, the ADMIN name is
 * rejected, and others are checked by LoginService. Both successful paths end in IniciarSessao,
 * which applies the unit restriction. It then either marks the session as converter admin or loads
 * email, unit and unit list from the database. Base addresses come from app settings, with
 * built-in fallbacks.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios;
using Quamevik.ConversorPadrao.Domain.Models.ApiModels;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Infra.Shared;
using Quamevik.ServiceTools;
using RestSharp;
using System;
using System.Data;
using System.Configuration;

namespace Quamevik.ConversorPadrao.Infra.Repositorios.Login
{
    public class LoginRepositorio : ILoginRepositorio
    {
        private readonly ServiceContext serviceContext;
        private const string identificacaoAplicacao = "<APPLICATION_ID>";
        /// <summary>
        /// Resource shared by RegistrarLogin and RegistrarLogoff; the two payloads differ only in
        /// IndicadorLogin.
        /// </summary>
        private const string loginoutResource = "v2/acessos/logInOut";
        private const string autenticacaoResource = "api/v1/autenticacao/autenticar";
        /// <summary>
        /// Read from appSettings when the instance is built; the fallback applies when the key is
        /// absent.
        /// </summary>
        private readonly string _urlMetrics = ConfigurationManager.AppSettings["UrlMetrics"] ?? "https://metrics.example/";
        private readonly string _urlLogin = ConfigurationManager.AppSettings["UrlLogin"] ?? "https://login.example/";

        public LoginRepositorio(ServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        #region [ Public Methods ]

        /// <summary>
        /// The domain check runs before the ADMIN check, so API users never reach LoginService. A
        /// database user gets a session only after LoginService succeeds, and a wrong password
        /// returns false without touching the session.
        /// </summary>
        public bool Login(string usuario, string senha)
        {
            if (usuario.Contains("@empresa.example")) return LoginApi(usuario, senha);
            if (usuario == "ADMIN") throw new Exception("O login com usuário 'ADMIN' foi desativado.\nAcesse o Conversor com suas credenciais da Empresa Exemplo");
            if (!LoginService(usuario, senha)) return false;

            IniciarSessao(usuario);
            return true;            
        }

        public void RegistrarLogin(SessaoUsuario sessao)
        {
            // Sends the event as JSON with a local timestamp that carries no offset; the response,
            // typed as object, is not used.
            var request = new RestRequest(loginoutResource, Method.POST);
            request.AddHeader("Content-Type", "application/json").AddJsonBody(new
            {
                IndicadorLogin = "Login",
                Data = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                NomeAplicacao = "Conversor Padrao",
                VersaoAplicacao = "1",
                UserName = sessao.Usuario,
                Email = sessao.Email,
                IdUnidade = sessao.CodUnidade
            });

            RestAPIClient.ExecutarRequest<object>(_urlMetrics, request);
        }

        public void RegistrarLogoff(SessaoUsuario sessao)
        {
            var request = new RestRequest(loginoutResource, Method.POST);
            request.AddHeader("Content-Type", "application/json").AddJsonBody(new
            {
                IndicadorLogin = "Logout",
                Data = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                NomeAplicacao = "Conversor Padrao",
                VersaoAplicacao = "1",
                UserName = sessao.Usuario,
                Email = sessao.Email,
                IdUnidade = sessao.CodUnidade
            });

            RestAPIClient.ExecutarRequest<object>(_urlMetrics, request);
        }

        /// <summary>
        /// SetUsuario runs first so the checks below read the session's user name. For ADMIN or
        /// domain users with CodUnidade 9988, access is refused unless acessaServiceEmpresa is
        /// true. That unit is whatever the session already holds, since CarregarDadosUsuario runs
        /// only afterwards.
        /// </summary>
        public void IniciarSessao(string usuario, bool acessaServiceEmpresa = false)
        {
            var sessao = SessaoUsuario.Instancia;
            sessao.SetUsuario(usuario);

            if (sessao.Usuario.Equals("ADMIN", StringComparison.OrdinalIgnoreCase) || sessao.Usuario.Contains("@empresa.example"))
            {
                if (sessao.CodUnidade == 9988 && !acessaServiceEmpresa)
                {
                    throw new Exception("O usuário não possui acesso ao conversor.");
                }
            }

            if(sessao.Usuario.Contains("@empresa.example"))
            {
                sessao.SetAdminConversor(true);
            }
            else
            {
                CarregarDadosUsuario(sessao, usuario);
            }
        }
        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// Each row reassigns email, unit and user name, so with several rows the last one wins.
        /// Every unit from SenhasUnidades is then added; IniciarSessao ignores the returned
        /// session.
        /// </summary>
        private SessaoUsuario CarregarDadosUsuario(SessaoUsuario sessao, string usuario)
        {
            var lista = serviceContext.Query(ScriptCarregarDadosUsuario(), new
            {
                NomeUsuario = usuario
            });

            foreach (DataRow r in lista.Rows)
            {
                sessao = sessao.SetEmail(r["Email"].DefaultString(""))
                               .SetUnidade(r["CodUnidade"].DefaultLong(0))
                               .SetUsuario(r["Usuario"].DefaultString(""));
            }

            var listaUnidades = serviceContext.Query(ScriptObterUnidades(), new
            {
                Usuario = usuario
            });

            foreach (DataRow un in listaUnidades.Rows)
            {
                var unidade = un["Unidade"].DefaultLong(0);
                sessao = sessao.AddUnidade(unidade);
            }

            return sessao;
        }

        /// <summary>
        /// Posts form-encoded credentials with the application identifier. Success needs a
        /// non-empty access token of exactly three dot-separated parts: "a.b.c" passes, "a.b"
        /// fails. The token is only checked here and is not kept.
        /// </summary>
        private bool LoginApi(string email, string senha)
        {
            var request = new RestRequest(autenticacaoResource, Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("email", email);
            request.AddParameter("senha", senha);
            request.AddParameter("identificadorAplicacao", identificacaoAplicacao);

            var resultado = RestAPIClient.ExecutarRequest<ResultadoAutenticacao>(_urlLogin, request);

            if (string.IsNullOrEmpty(resultado.AccessToken)) return false;
            if (resultado.AccessToken.Split('.').Length != 3) return false;

            IniciarSessao(email);
            return true;
        }

        private bool LoginService(string usuario, string senha)
        {
            // The password goes through Seguranca.Encripty before the comparison with Senhasis, so
            // the column must hold the value in that same form. No matching row gives false by
            // default.
            var resultado = serviceContext.ExecuteScalar(ScriptLogin(), new
            {
                Usuario = usuario,
                Senha = Seguranca.Encripty(senha)
            }).DefaultBoolean(false);

            return resultado;
        }

        /// <summary>
        /// Users whose UsuárioInativo is not 0 are excluded, so their login fails.
        /// </summary>
        private string ScriptLogin()
        {
            return $@"SELECT 1 As Existe
FROM Senhas WITH (NOLOCK)
WHERE Usuário = @Usuario 
  AND Senhasis = @Senha 
  AND UsuárioInativo = 0";
        }

        /// <summary>
        /// CodUnidade is the first unit found in SenhasUnidades. The LEFT JOIN keeps users who have
        /// no linked employee client.
        /// </summary>
        private string ScriptCarregarDadosUsuario()
        {
            return $@"SELECT Senhas.Usuário AS Usuario,
	   Clientes.Nome AS Nome,
       Senhas.EmailCadastro AS Email,
       (SELECT TOP 1 Unidade FROM SenhasUnidades WHERE Usuário = Senhas.Usuário) AS CodUnidade
FROM Senhas WITH(NOLOCK)
LEFT JOIN Clientes WITH(NOLOCK) ON Clientes.CodCliente = Senhas.Funcionário
WHERE Senhas.Usuário = @NomeUsuario";
        }

        private string ScriptObterUnidades()
        {
            return $@"SELECT Unidade
FROM SenhasUnidades 
WHERE Usuário = @Usuario";
        }
        #endregion
    }
}
