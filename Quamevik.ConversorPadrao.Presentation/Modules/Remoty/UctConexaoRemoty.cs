/*
 * Connection form for the Remoty API, based on a single token. When loaded, it shows the token
 * saved in Settings. On Conectar it sends the trimmed token to UctDadosConexaoBehavior with the
 * Remoty operation. If that call returns, the owning UctBaseRemoty switches to the conversion data
 * view. If it throws, the message is shown as a warning and the form stays.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Remoty
{
    /// <summary>
    /// Conexão com a API do Remoty pelo token.
    /// </summary>
    public class UctConexaoRemoty : UctBaseModule
    {
        private readonly UctDadosConexaoBehavior _behavior = new UctDadosConexaoBehavior();
        private readonly Settings _config = new Settings();
        private readonly UctBaseRemoty _uctBase;

        private GroupControl groupControl1;
        private LabelControl lblToken;
        private TextEdit txtToken;
        private SimpleButton btnConectar;

        public UctConexaoRemoty(UctBaseRemoty uctBase)
        {
            InitializeComponent();
            _uctBase = uctBase;
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
            // Each load replaces whatever is in the box with the saved token.
            txtToken.Text = _config.TokenRemoty;
        }

        private void BtnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                // The out value from the behavior is discarded. A successful return alone decides
                // whether the next line runs.
                _behavior.BtnConectarBehavior(new DadosConexaoDto(txtToken.Text.Trim()), ConectionOperation.Remoty, out _);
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
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(lblToken);
            groupControl1.Controls.Add(txtToken);
            groupControl1.Controls.Add(btnConectar);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Integração Remoty";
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
            // UctConexaoRemoty
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "UctConexaoRemoty";
            Size = new System.Drawing.Size(558, 552);
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
