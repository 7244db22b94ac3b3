/*
 * User control that points the program at the Service's SQL Server base, from a typed server,
 * database, user and password or from a config.ini path picked through UctDadosConexaoBehavior.
 * Both buttons go through Conectar. It saves the mode and config path to Settings, runs the
 * behavior's connect, then asks InfraController whether the connection is up and the base belongs
 * to the Service. Only when that holds and the control sits in a modal form does it close that
 * form with OK; hosted anywhere else it simply stays. CarregarDadosFormulario shows the saved
 * values.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Configuracao
{
    /// <summary>
    /// Conexão com a base do Service: servidor, banco, usuário e senha digitados, ou o config.ini
    /// do Service. Numa janela modal (início do programa), fecha-a com OK ao conectar.
    /// </summary>
    public class UctConexaoService : UctBaseModule
    {
        private readonly Settings _config = new Settings();

        private GroupControl groupControl1;
        private LabelControl lblServidor;
        private TextEdit txtServidor;
        private LabelControl lblBanco;
        private TextEdit txtBanco;
        private LabelControl lblUsuario;
        private TextEdit txtUsuario;
        private LabelControl lblSenha;
        private TextEdit txtSenha;
        private SimpleButton btnConectar;
        private LabelControl lblConfig;
        private TextEdit txtConfig;
        private SimpleButton btnBuscar;

        public UctConexaoService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the values last saved in Settings, the password included, which the text box
        /// masks.
        /// </summary>
        public override void CarregarDadosFormulario()
        {
            BringToFront();
            txtServidor.Text = _config.ServidorService;
            txtBanco.Text = _config.BancoService;
            txtUsuario.Text = _config.UsuarioService;
            txtSenha.Text = _config.SenhaService;
            txtConfig.Text = _config.ConfigService;
        }

        private void BtnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                // Server, database and user are trimmed; the password is not.
                var dto = new DadosConexaoDto(txtServidor.Text.Trim(), txtBanco.Text.Trim(), txtUsuario.Text.Trim(), txtSenha.Text);
                // The saved config.ini path is passed back unchanged, so connecting with typed
                // data turns config mode off without forgetting the path.
                Conectar(dto, ConectionOperation.Service, false, _config.ConfigService);
            }
            catch (Exception ex)
            {
                Alert.WarningOK(ex.Message);
            }
        }

        private void BtnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                // Path returned by the behavior's file picker; it is shown and then used both as
                // the connection data and as the saved path.
                var caminho = new UctDadosConexaoBehavior().BtnBuscarBehavior();
                txtConfig.Text = caminho;
                Conectar(new DadosConexaoDto(caminho), ConectionOperation.ServiceConfig, true, caminho);
            }
            catch (Exception ex)
            {
                Alert.WarningOK(ex.Message);
            }
        }

        /// <summary>
        /// O behavior lê de Settings o modo (ConectaConfig) e o config.ini, então eles são salvos
        /// antes de criá-lo. Ele mostra os próprios erros; a conexão vale se a base é do Service.
        /// </summary>
        private void Conectar(DadosConexaoDto dto, ConectionOperation operacao, bool conectaConfig, string configService)
        {
            _config.ConectaConfig = conectaConfig;
            _config.ConfigService = configService;
            _config.Save();

            // The behavior's out result is dropped; success is judged only by ConexaoValida below.
            new UctDadosConexaoBehavior().BtnConectarBehavior(dto, operacao, out _);

            // Outside a modal form the control stays as it is after a good connection.
            if (ConexaoValida() && ParentForm != null && ParentForm.Modal)
                ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any exception, or a null controller, counts as not connected, so a failed check never
        /// reaches the button handlers as an exception.
        /// </summary>
        private static bool ConexaoValida()
        {
            try
            {
                var controller = InfraController.Instancia;
                return controller != null && controller.StatusConexao() && controller.ValidaBaseService();
            }
            catch
            {
                return false;
            }
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            lblServidor = new LabelControl();
            txtServidor = new TextEdit();
            lblBanco = new LabelControl();
            txtBanco = new TextEdit();
            lblUsuario = new LabelControl();
            txtUsuario = new TextEdit();
            lblSenha = new LabelControl();
            txtSenha = new TextEdit();
            btnConectar = new SimpleButton();
            lblConfig = new LabelControl();
            txtConfig = new TextEdit();
            btnBuscar = new SimpleButton();
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(lblServidor);
            groupControl1.Controls.Add(txtServidor);
            groupControl1.Controls.Add(lblBanco);
            groupControl1.Controls.Add(txtBanco);
            groupControl1.Controls.Add(lblUsuario);
            groupControl1.Controls.Add(txtUsuario);
            groupControl1.Controls.Add(lblSenha);
            groupControl1.Controls.Add(txtSenha);
            groupControl1.Controls.Add(btnConectar);
            groupControl1.Controls.Add(lblConfig);
            groupControl1.Controls.Add(txtConfig);
            groupControl1.Controls.Add(btnBuscar);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Conexão com o Service (SQL Server)";
            // 
            // lblServidor, txtServidor
            // 
            lblServidor.Location = new System.Drawing.Point(15, 30);
            lblServidor.Name = "lblServidor";
            lblServidor.Text = "Servidor";
            txtServidor.Location = new System.Drawing.Point(15, 48);
            txtServidor.Name = "txtServidor";
            txtServidor.Size = new System.Drawing.Size(370, 20);
            txtServidor.TabIndex = 0;
            // 
            // lblBanco, txtBanco
            // 
            lblBanco.Location = new System.Drawing.Point(15, 76);
            lblBanco.Name = "lblBanco";
            lblBanco.Text = "Banco";
            txtBanco.Location = new System.Drawing.Point(15, 94);
            txtBanco.Name = "txtBanco";
            txtBanco.Size = new System.Drawing.Size(370, 20);
            txtBanco.TabIndex = 1;
            // 
            // lblUsuario, txtUsuario
            // 
            lblUsuario.Location = new System.Drawing.Point(15, 122);
            lblUsuario.Name = "lblUsuario";
            lblUsuario.Text = "Usuário";
            txtUsuario.Location = new System.Drawing.Point(15, 140);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new System.Drawing.Size(180, 20);
            txtUsuario.TabIndex = 2;
            // 
            // lblSenha, txtSenha
            // 
            lblSenha.Location = new System.Drawing.Point(205, 122);
            lblSenha.Name = "lblSenha";
            lblSenha.Text = "Senha";
            txtSenha.Location = new System.Drawing.Point(205, 140);
            txtSenha.Name = "txtSenha";
            txtSenha.Properties.UseSystemPasswordChar = true;
            txtSenha.Size = new System.Drawing.Size(180, 20);
            txtSenha.TabIndex = 3;
            // 
            // btnConectar
            // 
            btnConectar.Location = new System.Drawing.Point(310, 170);
            btnConectar.Name = "btnConectar";
            btnConectar.Size = new System.Drawing.Size(75, 23);
            btnConectar.TabIndex = 4;
            btnConectar.Text = "Conectar";
            btnConectar.Click += new EventHandler(BtnConectar_Click);
            // 
            // lblConfig, txtConfig, btnBuscar
            // 
            lblConfig.Location = new System.Drawing.Point(15, 210);
            lblConfig.Name = "lblConfig";
            lblConfig.Text = "Ou o config.ini do Service";
            txtConfig.Location = new System.Drawing.Point(15, 228);
            txtConfig.Name = "txtConfig";
            txtConfig.Properties.ReadOnly = true;
            txtConfig.Size = new System.Drawing.Size(289, 20);
            txtConfig.TabIndex = 5;
            btnBuscar.Location = new System.Drawing.Point(310, 226);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new System.Drawing.Size(75, 23);
            btnBuscar.TabIndex = 6;
            btnBuscar.Text = "Buscar";
            btnBuscar.Click += new EventHandler(BtnBuscar_Click);
            // 
            // UctConexaoService
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "UctConexaoService";
            Size = new System.Drawing.Size(400, 270);
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
