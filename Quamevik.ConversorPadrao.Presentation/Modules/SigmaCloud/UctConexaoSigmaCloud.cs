/*
 * Connects to the Sigma Cloud API with a token and lets the user pick a company, then moves the
 * host to the conversion data view. On load the token box is filled from the saved settings.
 * Conectar passes the trimmed token to the shared behavior, which returns the company list through
 * an out parameter, and only then are the company box and Confirmar enabled. Confirmar sends the
 * chosen text to the behavior first, so if that throws the view does not change. Each failure
 * appears as a warning with the exception message.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.SigmaCloud
{
    /// <summary>
    /// Conexão com a API da Sigma Cloud pelo token; conectado, lista as empresas para escolher uma.
    /// </summary>
    public class UctConexaoSigmaCloud : UctBaseModule
    {
        private readonly UctDadosConexaoBehavior _behavior = new UctDadosConexaoBehavior();
        private readonly Settings _config = new Settings();
        /// <summary>
        /// The host that created this view, needed only to ask for the switch once a company is
        /// confirmed.
        /// </summary>
        private readonly UctBaseSigmaCloud _uctBase;

        private GroupControl groupControl1;
        private LabelControl lblToken;
        private TextEdit txtToken;
        private SimpleButton btnConectar;
        private LabelControl lblEmpresa;
        private ComboBoxEdit cboxEmpresa;
        private SimpleButton btnConfirmar;

        public UctConexaoSigmaCloud(UctBaseSigmaCloud uctBase)
        {
            InitializeComponent();
            _uctBase = uctBase;
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
            txtToken.Text = _config.TokenSigmaCloud;
        }

        private void BtnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                _behavior.BtnConectarBehavior(new DadosConexaoDto(txtToken.Text.Trim()), ConectionOperation.SigmaCloud, out var empresas);
                // Sem lista (token vazio ou conversão iniciada) o behavior já avisou.
                if (empresas == null)
                    return;

                cboxEmpresa.Properties.Items.Clear();
                // The placeholder at index 0 is selected, so confirming without a choice passes
                // its text to the behavior.
                cboxEmpresa.Properties.Items.Add("Selecione...");
                cboxEmpresa.Properties.Items.AddRange(empresas);
                cboxEmpresa.SelectedIndex = 0;
                cboxEmpresa.Enabled = true;
                btnConfirmar.Enabled = true;
            }
            catch (Exception ex)
            {
                Alert.WarningOK(ex.Message);
            }
        }

        private void BtnConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                _behavior.BtnConfirmarBehavior(cboxEmpresa.SelectedItem?.ToString());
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
            lblToken = new LabelControl();
            txtToken = new TextEdit();
            btnConectar = new SimpleButton();
            lblEmpresa = new LabelControl();
            cboxEmpresa = new ComboBoxEdit();
            btnConfirmar = new SimpleButton();
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(lblToken);
            groupControl1.Controls.Add(txtToken);
            groupControl1.Controls.Add(btnConectar);
            groupControl1.Controls.Add(lblEmpresa);
            groupControl1.Controls.Add(cboxEmpresa);
            groupControl1.Controls.Add(btnConfirmar);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Integração Sigma Cloud";
            // 
            // lblToken, txtToken
            // 
            lblToken.Location = new System.Drawing.Point(15, 30);
            lblToken.Name = "lblToken";
            lblToken.Text = "Token da API";
            txtToken.Location = new System.Drawing.Point(15, 48);
            txtToken.Name = "txtToken";
            txtToken.Size = new System.Drawing.Size(400, 20);
            txtToken.TabIndex = 0;
            // 
            // btnConectar
            // 
            btnConectar.Location = new System.Drawing.Point(340, 80);
            btnConectar.Name = "btnConectar";
            btnConectar.Size = new System.Drawing.Size(75, 23);
            btnConectar.TabIndex = 1;
            btnConectar.Text = "Conectar";
            btnConectar.Click += new EventHandler(BtnConectar_Click);
            // 
            // lblEmpresa, cboxEmpresa
            // 
            lblEmpresa.Location = new System.Drawing.Point(15, 115);
            lblEmpresa.Name = "lblEmpresa";
            lblEmpresa.Text = "Empresa";
            cboxEmpresa.Enabled = false;
            cboxEmpresa.Location = new System.Drawing.Point(15, 133);
            cboxEmpresa.Name = "cboxEmpresa";
            cboxEmpresa.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboxEmpresa.Size = new System.Drawing.Size(400, 20);
            cboxEmpresa.TabIndex = 2;
            // 
            // btnConfirmar
            // 
            btnConfirmar.Enabled = false;
            btnConfirmar.Location = new System.Drawing.Point(340, 165);
            btnConfirmar.Name = "btnConfirmar";
            btnConfirmar.Size = new System.Drawing.Size(75, 23);
            btnConfirmar.TabIndex = 3;
            btnConfirmar.Text = "Confirmar";
            btnConfirmar.Click += new EventHandler(BtnConfirmar_Click);
            // 
            // UctConexaoSigmaCloud
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "UctConexaoSigmaCloud";
            Size = new System.Drawing.Size(558, 552);
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
