/*
 * Modal login dialog. Entrar, or Enter through AcceptButton, clears the session singleton and asks
 * InfraController to check the user and password; on success it records the login and closes with
 * DialogResult OK. Cancelar, or Esc, closes with Cancel.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Forms
{
    /// <summary>
    /// Login do usuário do Service (ou "@empresa.example"); fecha com OK quando o login vale.
    /// </summary>
    public class FrmLogin : XtraForm
    {
        private LabelControl lblUsuario;
        private TextEdit txtUsuario;
        private LabelControl lblSenha;
        private TextEdit txtSenha;
        private SimpleButton btnEntrar;
        private SimpleButton btnCancelar;

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void BtnEntrar_Click(object sender, EventArgs e)
        {
            try
            {
                // Um novo login começa uma sessão nova (a troca de usuário reaproveita a instância).
                SessaoUsuario.Instancia.SetAdminConversor(false).SetUnidade(0).SetEmail(null).Unidades = null;

                // Only the user name is trimmed; the password is sent as typed, so leading or
                // trailing spaces count.
                if (!InfraController.Instancia.LoginUsuario(txtUsuario.Text.Trim(), txtSenha.Text))
                {
                    Alert.WarningOK("Usuário ou senha inválidos!");
                    txtSenha.Text = string.Empty;
                    txtSenha.Focus();
                    return;
                }

                // The login is recorded only after a good check; setting DialogResult then closes
                // the modal form.
                InfraController.Instancia.RegistrarLogin(SessaoUsuario.Instancia);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, including an exception thrown by the check, shows its message and
                // leaves the dialog open for another try.
                Alert.ErrorOK(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            lblUsuario = new LabelControl();
            txtUsuario = new TextEdit();
            lblSenha = new LabelControl();
            txtSenha = new TextEdit();
            btnEntrar = new SimpleButton();
            btnCancelar = new SimpleButton();
            SuspendLayout();
            // 
            // lblUsuario
            // 
            lblUsuario.Location = new System.Drawing.Point(20, 20);
            lblUsuario.Name = "lblUsuario";
            lblUsuario.Text = "Usuário";
            // 
            // txtUsuario
            // 
            txtUsuario.Location = new System.Drawing.Point(20, 38);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new System.Drawing.Size(280, 20);
            txtUsuario.TabIndex = 0;
            // 
            // lblSenha
            // 
            lblSenha.Location = new System.Drawing.Point(20, 68);
            lblSenha.Name = "lblSenha";
            lblSenha.Text = "Senha";
            // 
            // txtSenha
            // 
            txtSenha.Location = new System.Drawing.Point(20, 86);
            txtSenha.Name = "txtSenha";
            txtSenha.Properties.UseSystemPasswordChar = true;
            txtSenha.Size = new System.Drawing.Size(280, 20);
            txtSenha.TabIndex = 1;
            // 
            // btnEntrar
            // 
            btnEntrar.Location = new System.Drawing.Point(144, 124);
            btnEntrar.Name = "btnEntrar";
            btnEntrar.Size = new System.Drawing.Size(75, 23);
            btnEntrar.TabIndex = 2;
            btnEntrar.Text = "Entrar";
            btnEntrar.Click += new EventHandler(BtnEntrar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(225, 124);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(75, 23);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "Cancelar";
            // 
            // FrmLogin
            // 
            AcceptButton = btnEntrar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(320, 165);
            Controls.Add(lblUsuario);
            Controls.Add(txtUsuario);
            Controls.Add(lblSenha);
            Controls.Add(txtSenha);
            Controls.Add(btnEntrar);
            Controls.Add(btnCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login - Conversor Padrão";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
