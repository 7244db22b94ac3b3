using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.Configuracao;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;
using Quamevik.ConversorPadrao.Shared;

namespace Quamevik.ConversorPadrao.Presentation
{
    internal static class Program
    {
        /// <summary>
        /// Conexão com o Service (a salva ou a informada), versão, login e a janela principal.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // O arquivo de versão local é lido de ".\", a pasta do programa.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            if (!AbrirConexaoSalva() && !MostrarConexaoService())
                return;

            if (!VersaoAtualizada())
                return;

            using (var login = new FrmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }

            System.Windows.Forms.Application.Run(new FrmPrincipal());
        }

        /// <summary>
        /// Abre o InfraController com a conexão salva: o config.ini do Service quando ConectaConfig,
        /// senão o servidor, banco e usuário informados. Só vale uma base do Service.
        /// </summary>
        private static bool AbrirConexaoSalva()
        {
            var config = new Settings();
            try
            {
                string conexao;
                if (config.ConectaConfig)
                    conexao = DbConnectionHandler.ObterStringConexao(config.ConfigService);
                else if (!string.IsNullOrEmpty(config.ServidorService))
                    conexao = DbConnectionHandler.ObterStringConexao(config.ServidorService, config.BancoService, config.UsuarioService, config.SenhaService);
                else
                    return false;

                var controller = new InfraController(conexao);
                return controller.TestaConexao() && controller.ValidaBaseService();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Mostra a visão de conexão com o Service; ela fecha a janela com OK ao conectar.
        /// </summary>
        private static bool MostrarConexaoService()
        {
            var visao = new UctConexaoService { Dock = DockStyle.Fill };
            using (var form = new XtraForm())
            {
                form.Text = "Conexão com o Service";
                form.ClientSize = visao.Size;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Controls.Add(visao);
                visao.CarregarDadosFormulario();
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Compara a versão local com a publicada; com uma nova, oferece o instalador e encerra.
        /// </summary>
        private static bool VersaoAtualizada()
        {
            try
            {
                if (AtualizacaoHandler.ValidarVersao())
                    return true;

                if (!Alert.QuestionYesNo("Existe uma nova versão do Conversor Padrão.\r\nDeseja atualizar agora?"))
                    return true;

                AtualizacaoHandler.AtualizarVersao();
                return false;
            }
            catch (Exception ex)
            {
                Alert.WarningOK("Não foi possível verificar a versão do Conversor.\r\n" + ex.Message);
                return true;
            }
        }
    }
}
