/*
 * Screen for connecting an Excel spreadsheet. The Selecionar button asks the behavior object for a
 * file path and shows it in a read-only box. It then sets the two status icons and tells the
 * parent Excel module to move on to the DadosConversao view. Clicking the picture runs a second
 * behavior action, and any failure is shown as a warning. The status row holds two icon panels
 * side by side, and AtualizarStatus keeps exactly one of them visible.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Behaviors;
using Quamevik.ConversorPadrao.Presentation.Properties;
using Quamevik.ConversorPadrao.Presentation.Shared;
using System;
using System.Windows.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Excel
{
    public class UctConexaoExcel : UctBaseModule
    {
        private readonly UctDadosConexaoBehavior _behavior;
        private readonly UctBaseExcel _uctBase;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.PanelControl panelControl23;
        private DevExpress.XtraEditors.SimpleButton btnSelecionar;
        private DevExpress.XtraEditors.PanelControl panelControl22;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl lblStatusConexao;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl pnlStatusFalse;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlStatusTrue;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl5;

        public UctConexaoExcel(UctBaseExcel uctBase)
        {
            InitializeComponent();
            _behavior = new UctDadosConexaoBehavior();
            _uctBase = uctBase;
        }

        /// <summary>
        /// Only raises the control. Nothing is reloaded, so the last path and status stay as they
        /// were.
        /// </summary>
        public override void CarregarDadosFormulario()
        {
            BringToFront();
        }
        private void UctConexaoExcel_Load(object sender, EventArgs e)
        {

        }

        private void btnSelecionar_Click_1(object sender, EventArgs e)
        {
            try
            {
                // The returned path is written to the text box before it is checked. A null or
                // empty result returns at once, with the status icons and the current view left
                // unchanged.
                textEdit2.Text = _behavior.BtnSelecionarBehavior();
                if (string.IsNullOrEmpty(textEdit2.Text))
                    return;

                AtualizarStatus(true);

                Alert.InformationOK("Conexão com Excel estabelecida!");

                // The view switch comes last, so it runs only after the status shows success and
                // the alert call has returned.
                _uctBase.SetActiveVision(TipoVisoes.DadosConversao);
            }
            catch (Exception ex)
            {
                // Any exception from the behavior, the alert or the view switch lands here and
                // shows the failure icon. The text box keeps whatever was last assigned to it.
                AtualizarStatus(false);
                Alert.WarningOK(ex.Message);
            }
        }

        /// <summary>
        /// Passing true hides pnlStatusFalse and shows pnlStatusTrue. The designer starts
        /// pnlStatusTrue hidden, so the failure icon is the default.
        /// </summary>
        public void AtualizarStatus(bool status)
        {
            pnlStatusFalse.Visible = !status;
            pnlStatusTrue.Visible = status;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                _behavior.PictureBoxBehavior();
            }
            catch (Exception ex)
            {
                // The exception message follows a fixed prefix and two line breaks.
                Alert.WarningOK("Ocorreu um erro ao tentar baixar a planilha.\n\r\n\r" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// The status row docks panelControl9 with its label at x=0, pnlStatusTrue at x=88 and
        /// pnlStatusFalse at x=117, each 29 pixels wide.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UctConexaoExcel));
            panelControl4 = new DevExpress.XtraEditors.PanelControl();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            panel1 = new System.Windows.Forms.Panel();
            panelControl6 = new DevExpress.XtraEditors.PanelControl();
            pnlStatusFalse = new DevExpress.XtraEditors.PanelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            pnlStatusTrue = new DevExpress.XtraEditors.PanelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            panelControl9 = new DevExpress.XtraEditors.PanelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            panelControl23 = new DevExpress.XtraEditors.PanelControl();
            btnSelecionar = new DevExpress.XtraEditors.SimpleButton();
            panelControl22 = new DevExpress.XtraEditors.PanelControl();
            textEdit2 = new DevExpress.XtraEditors.TextEdit();
            panel2 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            panelControl5 = new DevExpress.XtraEditors.PanelControl();
            lblStatusConexao = new DevExpress.XtraEditors.LabelControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            panelControl10 = new DevExpress.XtraEditors.PanelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).BeginInit();
            panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl6)).BeginInit();
            panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlStatusFalse)).BeginInit();
            pnlStatusFalse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlStatusTrue)).BeginInit();
            pnlStatusTrue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).BeginInit();
            panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl23)).BeginInit();
            panelControl23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl22)).BeginInit();
            panelControl22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEdit2.Properties)).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).BeginInit();
            panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl10)).BeginInit();
            SuspendLayout();
            // 
            // panelControl4
            // 
            panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl4.Controls.Add(groupControl1);
            panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl4.Location = new System.Drawing.Point(0, 0);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new System.Drawing.Size(704, 643);
            panelControl4.TabIndex = 12;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(panel1);
            groupControl1.Controls.Add(panelControl3);
            groupControl1.Controls.Add(panelControl1);
            groupControl1.Controls.Add(panelControl10);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            groupControl1.Location = new System.Drawing.Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(704, 643);
            groupControl1.TabIndex = 1;
            groupControl1.Text = "Conexão Excel (Planilha Padrão)";
            // 
            // panel1
            // 
            panel1.Controls.Add(panelControl6);
            panel1.Controls.Add(panelControl23);
            panel1.Controls.Add(panelControl22);
            panel1.Controls.Add(panel2);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(12, 27);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(680, 614);
            panel1.TabIndex = 6;
            // 
            // panelControl6
            // 
            panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl6.Controls.Add(pnlStatusFalse);
            panelControl6.Controls.Add(pnlStatusTrue);
            panelControl6.Controls.Add(panelControl9);
            panelControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl6.Location = new System.Drawing.Point(0, 575);
            panelControl6.Name = "panelControl6";
            panelControl6.Size = new System.Drawing.Size(680, 39);
            panelControl6.TabIndex = 11;
            // 
            // pnlStatusFalse
            // 
            pnlStatusFalse.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlStatusFalse.Controls.Add(labelControl2);
            pnlStatusFalse.Dock = System.Windows.Forms.DockStyle.Left;
            pnlStatusFalse.Location = new System.Drawing.Point(117, 0);
            pnlStatusFalse.Name = "pnlStatusFalse";
            pnlStatusFalse.Size = new System.Drawing.Size(29, 39);
            pnlStatusFalse.TabIndex = 2;
            // 
            // labelControl2
            // 
            labelControl2.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("labelControl2.ImageOptions.Image");
            labelControl2.Location = new System.Drawing.Point(5, 5);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(16, 16);
            labelControl2.TabIndex = 2;
            // 
            // pnlStatusTrue
            // 
            pnlStatusTrue.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlStatusTrue.Controls.Add(labelControl3);
            pnlStatusTrue.Dock = System.Windows.Forms.DockStyle.Left;
            pnlStatusTrue.Location = new System.Drawing.Point(88, 0);
            pnlStatusTrue.Name = "pnlStatusTrue";
            pnlStatusTrue.Size = new System.Drawing.Size(29, 39);
            pnlStatusTrue.TabIndex = 3;
            pnlStatusTrue.Visible = false;
            // 
            // labelControl3
            // 
            labelControl3.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("labelControl3.ImageOptions.Image");
            labelControl3.Location = new System.Drawing.Point(5, 5);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(16, 16);
            labelControl3.TabIndex = 1;
            // 
            // panelControl9
            // 
            panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl9.Controls.Add(labelControl5);
            panelControl9.Dock = System.Windows.Forms.DockStyle.Left;
            panelControl9.Location = new System.Drawing.Point(0, 0);
            panelControl9.Name = "panelControl9";
            panelControl9.Size = new System.Drawing.Size(88, 39);
            panelControl9.TabIndex = 3;
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(5, 5);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(84, 13);
            labelControl5.TabIndex = 0;
            labelControl5.Text = "Status Conexão: ";
            // 
            // panelControl23
            // 
            panelControl23.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl23.Controls.Add(btnSelecionar);
            panelControl23.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl23.Location = new System.Drawing.Point(0, 203);
            panelControl23.Name = "panelControl23";
            panelControl23.Size = new System.Drawing.Size(680, 57);
            panelControl23.TabIndex = 10;
            // 
            // btnSelecionar
            // 
            btnSelecionar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSelecionar.Location = new System.Drawing.Point(599, 6);
            btnSelecionar.Name = "btnSelecionar";
            btnSelecionar.Size = new System.Drawing.Size(75, 23);
            btnSelecionar.TabIndex = 1;
            btnSelecionar.Text = "Selecionar";
            btnSelecionar.Click += new System.EventHandler(btnSelecionar_Click_1);
            // 
            // panelControl22
            // 
            panelControl22.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl22.Controls.Add(textEdit2);
            panelControl22.Dock = System.Windows.Forms.DockStyle.Top;
            panelControl22.Location = new System.Drawing.Point(0, 178);
            panelControl22.Name = "panelControl22";
            panelControl22.Size = new System.Drawing.Size(680, 25);
            panelControl22.TabIndex = 9;
            // 
            // textEdit2
            // 
            textEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            textEdit2.Location = new System.Drawing.Point(0, 0);
            textEdit2.Name = "textEdit2";
            textEdit2.Properties.ReadOnly = true;
            textEdit2.Size = new System.Drawing.Size(680, 20);
            textEdit2.TabIndex = 1;
            // 
            // panel2
            // 
            panel2.Controls.Add(pictureBox1);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(680, 178);
            panel2.TabIndex = 8;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            pictureBox1.Image = Resources.excel_down;
            pictureBox1.Location = new System.Drawing.Point(600, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(80, 178);
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            pictureBox1.Click += new System.EventHandler(pictureBox1_Click);
            // 
            // panelControl3
            // 
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(panelControl5);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl3.Location = new System.Drawing.Point(12, 27);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(680, 614);
            panelControl3.TabIndex = 5;
            // 
            // panelControl5
            // 
            panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl5.Controls.Add(lblStatusConexao);
            panelControl5.Dock = System.Windows.Forms.DockStyle.Left;
            panelControl5.Location = new System.Drawing.Point(0, 0);
            panelControl5.Name = "panelControl5";
            panelControl5.Size = new System.Drawing.Size(92, 614);
            panelControl5.TabIndex = 3;
            // 
            // lblStatusConexao
            // 
            lblStatusConexao.Location = new System.Drawing.Point(5, 5);
            lblStatusConexao.Name = "lblStatusConexao";
            lblStatusConexao.Size = new System.Drawing.Size(84, 13);
            lblStatusConexao.TabIndex = 0;
            lblStatusConexao.Text = "Status Conexão: ";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            panelControl1.Location = new System.Drawing.Point(692, 27);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(10, 614);
            panelControl1.TabIndex = 11;
            // 
            // panelControl10
            // 
            panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl10.Dock = System.Windows.Forms.DockStyle.Left;
            panelControl10.Location = new System.Drawing.Point(2, 27);
            panelControl10.Name = "panelControl10";
            panelControl10.Size = new System.Drawing.Size(10, 614);
            panelControl10.TabIndex = 10;
            // 
            // labelControl1
            // 
            labelControl1.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("labelControl1.ImageOptions.Image");
            labelControl1.Location = new System.Drawing.Point(5, 5);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(16, 16);
            labelControl1.TabIndex = 2;
            // 
            // UctConexaoExcel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelControl4);
            Name = "UctConexaoExcel";
            Size = new System.Drawing.Size(704, 643);
            Load += new System.EventHandler(UctConexaoExcel_Load);
            ((System.ComponentModel.ISupportInitialize)(panelControl4)).EndInit();
            panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl6)).EndInit();
            panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlStatusFalse)).EndInit();
            pnlStatusFalse.ResumeLayout(false);
            pnlStatusFalse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlStatusTrue)).EndInit();
            pnlStatusTrue.ResumeLayout(false);
            pnlStatusTrue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).EndInit();
            panelControl9.ResumeLayout(false);
            panelControl9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl23)).EndInit();
            panelControl23.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl22)).EndInit();
            panelControl22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(textEdit2.Properties)).EndInit();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
            panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl5)).EndInit();
            panelControl5.ResumeLayout(false);
            panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl10)).EndInit();
            ResumeLayout(false);
        }
    }
}
