/*
 * A connection screen that collects the ERP server, integration server, user and password, and
 * turns them into a list of companies to pick from. Saved settings are read when the form loads;
 * if either server value is empty, each field instead shows grey placeholder text, which the Enter
 * and Leave handlers clear and restore. Conectar builds a DadosConexaoDto, asks the behavior for
 * companies and fills the combo. Only a successful connect reveals Confirmar, which hands the
 * chosen company to the behavior and then switches the parent to the conversion view.
 */
using System;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;
using System.Linq;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using System.Windows.Forms;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Moni
{
    public class UctConexaoMoni : UctBaseModule
    {
        /// <summary>
        /// Does the connect and confirm work; this control only gathers input and shows the
        /// results.
        /// </summary>
        private readonly UctDadosConexaoBehavior _behavior;
        private readonly Settings _config;
        /// <summary>
        /// The parent container, used only to change the active view after a successful confirm.
        /// </summary>
        private readonly UctBaseMoni _uctBase;
        public UctConexaoMoni(UctBaseMoni uctBase)
        {
            InitializeComponent();
            _behavior = new UctDadosConexaoBehavior();
            _config = new Settings();
            _uctBase = uctBase;
        }

        /// <summary>
        /// Only the two server settings decide the branch. With ServidorMoni set and
        /// ServidorMoniInt "", all four fields get placeholders, even if user and password are
        /// saved. Password masking is turned off in that branch so the word "Senha" stays readable.
        /// </summary>
        public override void CarregarDadosFormulario()
        {
            this.BringToFront();

            if (_config.ServidorMoni.Equals("") || _config.ServidorMoniInt.Equals(""))
            {
                txtServidorErp.Text = "Servidor ERP";
                txtServidorInt.Text = "Servidor Integração";
                txtUsuario.Text = "Usuário";
                txtSenha.Text = "Senha";

                txtServidorErp.ForeColor = System.Drawing.Color.DimGray;
                txtServidorInt.ForeColor = System.Drawing.Color.DimGray;
                txtUsuario.ForeColor = System.Drawing.Color.DimGray;
                txtSenha.ForeColor = System.Drawing.Color.DimGray;
                txtSenha.Properties.UseSystemPasswordChar = false;
            }
            else
            {
                txtServidorErp.Text = _config.ServidorMoni;
                txtServidorInt.Text = _config.ServidorMoniInt;
                txtUsuario.Text = _config.UsuarioMoni;
                txtSenha.Text = _config.SenhaMoni;
                txtSenha.Properties.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// The DTO takes the raw field texts, so an untouched field sends its placeholder string as
        /// is.
        /// </summary>
        private void BtnConectar_Click(object sender, EventArgs e)
        {
            try
            {
                var dto = new DadosConexaoDto(txtServidorErp.Text, txtServidorInt.Text, txtUsuario.Text, txtSenha.Text);

                _behavior.BtnConectarBehavior(dto, ConectionOperation.MoniSoftware, out var empresas);

                // An empty result leaves the combo's old items in place. Confirmar is still
                // revealed and the status still turns green.
                if (empresas.Any())
                {
                    this.cboxEmpresa.Properties.Items.Clear();
                    // A "Selecione..." entry is put at index 0, so the combo starts on it rather
                    // than on a real company.
                    this.cboxEmpresa.Properties.Items.Add("Selecione...");
                    this.cboxEmpresa.Properties.Items.AddRange(empresas);
                    this.cboxEmpresa.SelectedIndex = 0;
                }

                this.pnlBtnConfirmar.Visible = true;
                this.AtualizarStatus(true);
            }
            catch (Exception ex)
            {
                // Any exception from building the DTO or from the behavior shows the red status
                // and a warning, and leaves Confirmar as it was.
                this.AtualizarStatus(false);
                Alert.WarningOK(ex.Message);
            }
        }

        /// <summary>
        /// Makes exactly one of the two status icons visible.
        /// </summary>
        private void AtualizarStatus(bool status)
        {
            this.pnlStatusFalse.Visible = !status;
            this.pnlStatusTrue.Visible = status;
        }

        /// <summary>
        /// With nothing selected, SelectedItem.ToString() throws. That exception, like any from the
        /// behavior, is only shown as a warning, and the view does not change.
        /// </summary>
        private void BtnConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                _behavior.BtnConfirmarBehavior(this.cboxEmpresa.SelectedItem.ToString());

                _uctBase.SetActiveVision(TipoVisoes.DadosConversao);
            }
            catch (Exception ex)
            {
                Alert.WarningOK(ex.Message);
            }
        }

        /// <summary>
        /// The four placeholder strings are checked against every field, not each field's own one.
        /// A user name typed as "Senha" is therefore cleared when that field is entered again.
        /// These strings must stay identical to those in CarregarDadosFormulario and TextBox_Leave.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            if (((TextEdit)sender).Text.Equals("Servidor ERP") || ((TextEdit)sender).Text.Equals("Servidor Integração") || ((TextEdit)sender).Text.Equals("Usuário") || ((TextEdit)sender).Text.Equals("Senha"))
            {
                // Searches panel1 recursively by the sender's Name; in practice this finds the
                // sender itself.
                var instance = this.panel1.Controls.Find(((TextEdit)sender).Name, true)?.FirstOrDefault();

                if (instance != null)
                {
                    instance.Text = string.Empty;
                    instance.ForeColor = System.Drawing.Color.Black;

                    // Masking comes back on only for the password field, once its placeholder is
                    // gone.
                    if (((TextEdit)sender).Name.Contains("Senha"))
                        ((TextEdit)instance).Properties.UseSystemPasswordChar = true;
                }
            }
        }

        /// <summary>
        /// Only an empty field is reset. The case labels must match the designer Names, or a field
        /// stays blank but turns grey.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(((TextEdit)sender).Text))
            {
                var instance = this.panel1.Controls.Find(((TextEdit)sender).Name, true)?.FirstOrDefault();

                if (instance != null)
                {
                    instance.ForeColor = System.Drawing.Color.DimGray;

                    switch (((TextEdit)sender).Name)
                    {
                        case "txtServidorInt":
                            instance.Text = "Servidor Integração";
                            break;

                        case "txtServidorErp":
                            instance.Text = "Servidor ERP";
                            break;

                        case "txtUsuario":
                            instance.Text = "Usuário";
                            break;

                        case "txtSenha":
                            instance.Text = "Senha";
                            ((TextEdit)instance).Properties.UseSystemPasswordChar = false;
                            break;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: four text edits stacked in panel1 with 4-pixel spacer panels
        /// between them. Confirmar and the green status panel start hidden, and all four edits
        /// share the same Enter and Leave handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctConexaoMoni));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pnlComboBox = new DevExpress.XtraEditors.PanelControl();
            this.cboxEmpresa = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelControl15 = new DevExpress.XtraEditors.PanelControl();
            this.txtSenha = new DevExpress.XtraEditors.TextEdit();
            this.panelControl21 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl16 = new DevExpress.XtraEditors.PanelControl();
            this.txtUsuario = new DevExpress.XtraEditors.TextEdit();
            this.panelControl20 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl17 = new DevExpress.XtraEditors.PanelControl();
            this.txtServidorInt = new DevExpress.XtraEditors.TextEdit();
            this.pnlMarginTxtServidor = new DevExpress.XtraEditors.PanelControl();
            this.pnlTxtServidor = new DevExpress.XtraEditors.PanelControl();
            this.txtServidorErp = new DevExpress.XtraEditors.TextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.pnlBtnConfirmar = new DevExpress.XtraEditors.PanelControl();
            this.btnConfirmar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBtnConectar = new DevExpress.XtraEditors.PanelControl();
            this.btnConectar = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.pnlStatusFalse = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlStatusTrue = new DevExpress.XtraEditors.PanelControl();
            this.lblStatusConexaoTrue = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.lblStatusConexao = new DevExpress.XtraEditors.LabelControl();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlComboBox)).BeginInit();
            this.pnlComboBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboxEmpresa.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).BeginInit();
            this.panelControl15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSenha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).BeginInit();
            this.panelControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl17)).BeginInit();
            this.panelControl17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorInt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMarginTxtServidor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTxtServidor)).BeginInit();
            this.pnlTxtServidor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorErp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnConfirmar)).BeginInit();
            this.pnlBtnConfirmar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnConectar)).BeginInit();
            this.pnlBtnConectar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatusFalse)).BeginInit();
            this.pnlStatusFalse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatusTrue)).BeginInit();
            this.pnlStatusTrue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pnlComboBox);
            this.groupControl1.Controls.Add(this.panel1);
            this.groupControl1.Controls.Add(this.panel2);
            this.groupControl1.Controls.Add(this.panelControl8);
            this.groupControl1.Controls.Add(this.panelControl3);
            this.groupControl1.Controls.Add(this.panelControl10);
            this.groupControl1.Controls.Add(this.panelControl11);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(704, 643);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "Integração Moni Software";
            // 
            // pnlComboBox
            // 
            this.pnlComboBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlComboBox.Controls.Add(this.cboxEmpresa);
            this.pnlComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComboBox.Location = new System.Drawing.Point(12, 167);
            this.pnlComboBox.Name = "pnlComboBox";
            this.pnlComboBox.Size = new System.Drawing.Size(680, 367);
            this.pnlComboBox.TabIndex = 4;
            // 
            // cboxEmpresa
            // 
            this.cboxEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboxEmpresa.Location = new System.Drawing.Point(0, 0);
            this.cboxEmpresa.Name = "cboxEmpresa";
            this.cboxEmpresa.Properties.AdvancedModeOptions.Label = "Empresa";
            this.cboxEmpresa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxEmpresa.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboxEmpresa.Size = new System.Drawing.Size(680, 20);
            this.cboxEmpresa.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelControl15);
            this.panel1.Controls.Add(this.panelControl21);
            this.panel1.Controls.Add(this.panelControl16);
            this.panel1.Controls.Add(this.panelControl20);
            this.panel1.Controls.Add(this.panelControl17);
            this.panel1.Controls.Add(this.pnlMarginTxtServidor);
            this.panel1.Controls.Add(this.pnlTxtServidor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(12, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 108);
            this.panel1.TabIndex = 19;
            // 
            // panelControl15
            // 
            this.panelControl15.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl15.Controls.Add(this.txtSenha);
            this.panelControl15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl15.Location = new System.Drawing.Point(0, 78);
            this.panelControl15.Name = "panelControl15";
            this.panelControl15.Size = new System.Drawing.Size(680, 22);
            this.panelControl15.TabIndex = 4;
            // 
            // txtSenha
            // 
            this.txtSenha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSenha.Location = new System.Drawing.Point(0, 0);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.Properties.AdvancedModeOptions.Label = "Senha";
            this.txtSenha.Size = new System.Drawing.Size(680, 20);
            this.txtSenha.TabIndex = 0;
            this.txtSenha.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtSenha.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelControl21
            // 
            this.panelControl21.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl21.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl21.Location = new System.Drawing.Point(0, 74);
            this.panelControl21.Name = "panelControl21";
            this.panelControl21.Size = new System.Drawing.Size(680, 4);
            this.panelControl21.TabIndex = 3;
            // 
            // panelControl16
            // 
            this.panelControl16.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl16.Controls.Add(this.txtUsuario);
            this.panelControl16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl16.Location = new System.Drawing.Point(0, 52);
            this.panelControl16.Name = "panelControl16";
            this.panelControl16.Size = new System.Drawing.Size(680, 22);
            this.panelControl16.TabIndex = 3;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUsuario.Location = new System.Drawing.Point(0, 0);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Properties.AdvancedModeOptions.Label = "Usuário";
            this.txtUsuario.Size = new System.Drawing.Size(680, 20);
            this.txtUsuario.TabIndex = 0;
            this.txtUsuario.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtUsuario.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelControl20
            // 
            this.panelControl20.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl20.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl20.Location = new System.Drawing.Point(0, 48);
            this.panelControl20.Name = "panelControl20";
            this.panelControl20.Size = new System.Drawing.Size(680, 4);
            this.panelControl20.TabIndex = 5;
            // 
            // panelControl17
            // 
            this.panelControl17.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl17.Controls.Add(this.txtServidorInt);
            this.panelControl17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl17.Location = new System.Drawing.Point(0, 26);
            this.panelControl17.Name = "panelControl17";
            this.panelControl17.Size = new System.Drawing.Size(680, 22);
            this.panelControl17.TabIndex = 2;
            // 
            // txtServidorInt
            // 
            this.txtServidorInt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtServidorInt.Location = new System.Drawing.Point(0, 0);
            this.txtServidorInt.Name = "txtServidorInt";
            this.txtServidorInt.Properties.AdvancedModeOptions.Label = "Banco";
            this.txtServidorInt.Size = new System.Drawing.Size(680, 20);
            this.txtServidorInt.TabIndex = 0;
            this.txtServidorInt.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtServidorInt.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // pnlMarginTxtServidor
            // 
            this.pnlMarginTxtServidor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMarginTxtServidor.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMarginTxtServidor.Location = new System.Drawing.Point(0, 22);
            this.pnlMarginTxtServidor.Name = "pnlMarginTxtServidor";
            this.pnlMarginTxtServidor.Size = new System.Drawing.Size(680, 4);
            this.pnlMarginTxtServidor.TabIndex = 4;
            // 
            // pnlTxtServidor
            // 
            this.pnlTxtServidor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTxtServidor.Controls.Add(this.txtServidorErp);
            this.pnlTxtServidor.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTxtServidor.Location = new System.Drawing.Point(0, 0);
            this.pnlTxtServidor.Name = "pnlTxtServidor";
            this.pnlTxtServidor.Size = new System.Drawing.Size(680, 22);
            this.pnlTxtServidor.TabIndex = 1;
            // 
            // txtServidorErp
            // 
            this.txtServidorErp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtServidorErp.Location = new System.Drawing.Point(0, 0);
            this.txtServidorErp.Name = "txtServidorErp";
            this.txtServidorErp.Properties.AdvancedModeOptions.Label = "Servidor";
            this.txtServidorErp.Size = new System.Drawing.Size(680, 20);
            this.txtServidorErp.TabIndex = 0;
            this.txtServidorErp.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtServidorErp.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(12, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(680, 32);
            this.panel2.TabIndex = 29;
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.pnlBtnConfirmar);
            this.panelControl8.Controls.Add(this.pnlBtnConectar);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl8.Location = new System.Drawing.Point(12, 534);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(680, 68);
            this.panelControl8.TabIndex = 3;
            // 
            // pnlBtnConfirmar
            // 
            this.pnlBtnConfirmar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnConfirmar.Controls.Add(this.btnConfirmar);
            this.pnlBtnConfirmar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnConfirmar.Location = new System.Drawing.Point(498, 0);
            this.pnlBtnConfirmar.Name = "pnlBtnConfirmar";
            this.pnlBtnConfirmar.Size = new System.Drawing.Size(91, 68);
            this.pnlBtnConfirmar.TabIndex = 0;
            this.pnlBtnConfirmar.Visible = false;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(5, 5);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmar.TabIndex = 0;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.Click += new System.EventHandler(this.BtnConfirmar_Click);
            // 
            // pnlBtnConectar
            // 
            this.pnlBtnConectar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBtnConectar.Controls.Add(this.btnConectar);
            this.pnlBtnConectar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBtnConectar.Location = new System.Drawing.Point(589, 0);
            this.pnlBtnConectar.Name = "pnlBtnConectar";
            this.pnlBtnConectar.Size = new System.Drawing.Size(91, 68);
            this.pnlBtnConectar.TabIndex = 1;
            // 
            // btnConectar
            // 
            this.btnConectar.Location = new System.Drawing.Point(5, 5);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new System.Drawing.Size(75, 23);
            this.btnConectar.TabIndex = 0;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.Click += new System.EventHandler(this.BtnConectar_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.pnlStatusFalse);
            this.panelControl3.Controls.Add(this.pnlStatusTrue);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(12, 602);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(680, 39);
            this.panelControl3.TabIndex = 2;
            // 
            // pnlStatusFalse
            // 
            this.pnlStatusFalse.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStatusFalse.Controls.Add(this.labelControl1);
            this.pnlStatusFalse.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlStatusFalse.Location = new System.Drawing.Point(117, 0);
            this.pnlStatusFalse.Name = "pnlStatusFalse";
            this.pnlStatusFalse.Size = new System.Drawing.Size(29, 39);
            this.pnlStatusFalse.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.ImageOptions.Image")));
            this.labelControl1.Location = new System.Drawing.Point(5, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(16, 16);
            this.labelControl1.TabIndex = 2;
            // 
            // pnlStatusTrue
            // 
            this.pnlStatusTrue.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStatusTrue.Controls.Add(this.lblStatusConexaoTrue);
            this.pnlStatusTrue.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlStatusTrue.Location = new System.Drawing.Point(88, 0);
            this.pnlStatusTrue.Name = "pnlStatusTrue";
            this.pnlStatusTrue.Size = new System.Drawing.Size(29, 39);
            this.pnlStatusTrue.TabIndex = 3;
            this.pnlStatusTrue.Visible = false;
            // 
            // lblStatusConexaoTrue
            // 
            this.lblStatusConexaoTrue.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("lblStatusConexaoTrue.ImageOptions.Image")));
            this.lblStatusConexaoTrue.Location = new System.Drawing.Point(5, 5);
            this.lblStatusConexaoTrue.Name = "lblStatusConexaoTrue";
            this.lblStatusConexaoTrue.Size = new System.Drawing.Size(16, 16);
            this.lblStatusConexaoTrue.TabIndex = 1;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.lblStatusConexao);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(88, 39);
            this.panelControl5.TabIndex = 3;
            // 
            // lblStatusConexao
            // 
            this.lblStatusConexao.Location = new System.Drawing.Point(5, 5);
            this.lblStatusConexao.Name = "lblStatusConexao";
            this.lblStatusConexao.Size = new System.Drawing.Size(84, 13);
            this.lblStatusConexao.TabIndex = 0;
            this.lblStatusConexao.Text = "Status Conexão: ";
            // 
            // panelControl10
            // 
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl10.Location = new System.Drawing.Point(2, 27);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(10, 614);
            this.panelControl10.TabIndex = 30;
            // 
            // panelControl11
            // 
            this.panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl11.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl11.Location = new System.Drawing.Point(692, 27);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(10, 614);
            this.panelControl11.TabIndex = 31;
            // 
            // UctConexaoMoni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "UctConexaoMoni";
            this.Size = new System.Drawing.Size(704, 643);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlComboBox)).EndInit();
            this.pnlComboBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboxEmpresa.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl15)).EndInit();
            this.panelControl15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSenha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl16)).EndInit();
            this.panelControl16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUsuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl17)).EndInit();
            this.panelControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorInt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMarginTxtServidor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTxtServidor)).EndInit();
            this.pnlTxtServidor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtServidorErp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnConfirmar)).EndInit();
            this.pnlBtnConfirmar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBtnConectar)).EndInit();
            this.pnlBtnConectar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatusFalse)).EndInit();
            this.pnlStatusFalse.ResumeLayout(false);
            this.pnlStatusFalse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatusTrue)).EndInit();
            this.pnlStatusTrue.ResumeLayout(false);
            this.pnlStatusTrue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Dispose only releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.PanelControl panelControl15;
        private DevExpress.XtraEditors.TextEdit txtSenha;
        private DevExpress.XtraEditors.PanelControl panelControl21;
        private DevExpress.XtraEditors.PanelControl panelControl16;
        private DevExpress.XtraEditors.TextEdit txtUsuario;
        private DevExpress.XtraEditors.PanelControl panelControl20;
        private DevExpress.XtraEditors.PanelControl panelControl17;
        private DevExpress.XtraEditors.TextEdit txtServidorInt;
        private DevExpress.XtraEditors.PanelControl pnlTxtServidor;
        private DevExpress.XtraEditors.TextEdit txtServidorErp;
        private DevExpress.XtraEditors.PanelControl pnlComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit cboxEmpresa;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.PanelControl pnlBtnConectar;
        private DevExpress.XtraEditors.SimpleButton btnConectar;
        private DevExpress.XtraEditors.PanelControl pnlBtnConfirmar;
        private DevExpress.XtraEditors.SimpleButton btnConfirmar;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl pnlStatusFalse;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl pnlStatusTrue;
        private DevExpress.XtraEditors.LabelControl lblStatusConexaoTrue;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl lblStatusConexao;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.PanelControl pnlMarginTxtServidor;
    }
}
