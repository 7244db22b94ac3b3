/*
 * Connection form for the Global Search legacy source. When loaded, it fills company, user and
 * password from saved Settings. On Conectar it wraps the typed values in a DadosConexaoDto and
 * passes it to UctDadosConexaoBehavior with the GlobalSearch operation. It asks the owning
 * UctBaseGlobalSearch to switch to the conversion data view only if that call returns without
 * throwing. Any exception becomes a warning and the form stays open.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.GlobalSearch
{
    /// <summary>
    /// Conexão com os webservices TelvoTra / Global Search: empresa, usuário e senha.
    /// </summary>
    public class UctConexaoGlobalSearch : UctBaseModule
    {
        private readonly UctDadosConexaoBehavior _behavior = new UctDadosConexaoBehavior();
        private readonly Settings _config = new Settings();
        private readonly UctBaseGlobalSearch _uctBase;

        private GroupControl groupControl1;
        private LabelControl lblEmpresa;
        private TextEdit txtEmpresa;
        private LabelControl lblUsuario;
        private TextEdit txtUsuario;
        private LabelControl lblSenha;
        private TextEdit txtSenha;
        private SimpleButton btnConectar;

        public UctConexaoGlobalSearch(UctBaseGlobalSearch uctBase)
        {
            InitializeComponent();
            _uctBase = uctBase;
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
            // Each call overwrites the text boxes with the saved Settings values.
            txtEmpresa.Text = _config.EmpresaLegado;
            txtUsuario.Text = _config.UsuarioLegado;
            txtSenha.Text = _config.SenhaLegado;
        }

        private void BtnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                // Company and user are trimmed, but the password is passed exactly as typed, so
                // leading or trailing spaces count.
                var dto = new DadosConexaoDto(txtEmpresa.Text.Trim(), txtUsuario.Text.Trim(), txtSenha.Text);
                _behavior.BtnConectarBehavior(dto, ConectionOperation.GlobalSearch, out _);
                _uctBase.SetActiveVision(TipoVisoes.DadosConversao);
            }
            catch (Exception ex)
            {
                Alert.WarningOK(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            lblEmpresa = new LabelControl();
            txtEmpresa = new TextEdit();
            lblUsuario = new LabelControl();
            txtUsuario = new TextEdit();
            lblSenha = new LabelControl();
            txtSenha = new TextEdit();
            btnConectar = new SimpleButton();
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(lblEmpresa);
            groupControl1.Controls.Add(txtEmpresa);
            groupControl1.Controls.Add(lblUsuario);
            groupControl1.Controls.Add(txtUsuario);
            groupControl1.Controls.Add(lblSenha);
            groupControl1.Controls.Add(txtSenha);
            groupControl1.Controls.Add(btnConectar);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Integração TelvoTra / Global Search";
            // 
            // lblEmpresa, txtEmpresa
            // 
            lblEmpresa.Location = new System.Drawing.Point(15, 30);
            lblEmpresa.Name = "lblEmpresa";
            lblEmpresa.Text = "Empresa";
            txtEmpresa.Location = new System.Drawing.Point(15, 48);
            txtEmpresa.Name = "txtEmpresa";
            txtEmpresa.Size = new System.Drawing.Size(400, 20);
            txtEmpresa.TabIndex = 0;
            // 
            // lblUsuario, txtUsuario
            // 
            lblUsuario.Location = new System.Drawing.Point(15, 76);
            lblUsuario.Name = "lblUsuario";
            lblUsuario.Text = "Usuário";
            txtUsuario.Location = new System.Drawing.Point(15, 94);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new System.Drawing.Size(400, 20);
            txtUsuario.TabIndex = 1;
            // 
            // lblSenha, txtSenha
            // 
            lblSenha.Location = new System.Drawing.Point(15, 122);
            lblSenha.Name = "lblSenha";
            lblSenha.Text = "Senha";
            txtSenha.Location = new System.Drawing.Point(15, 140);
            txtSenha.Name = "txtSenha";
            txtSenha.Properties.UseSystemPasswordChar = true;
            txtSenha.Size = new System.Drawing.Size(400, 20);
            txtSenha.TabIndex = 2;
            // 
            // btnConectar
            // 
            btnConectar.Location = new System.Drawing.Point(340, 172);
            btnConectar.Name = "btnConectar";
            btnConectar.Size = new System.Drawing.Size(75, 23);
            btnConectar.TabIndex = 3;
            btnConectar.Text = "Conectar";
            btnConectar.Click += new EventHandler(BtnConectar_Click);
            // 
            // UctConexaoGlobalSearch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "UctConexaoGlobalSearch";
            Size = new System.Drawing.Size(558, 552);
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
