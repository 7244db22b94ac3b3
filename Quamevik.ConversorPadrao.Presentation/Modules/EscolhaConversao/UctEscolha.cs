/*
 * Shows one button per legacy system, all sharing one click handler. The handler reads the
 * LegacyType kept in the clicked button's Tag, stores it through LegacyTypeAccessor, then queues a
 * call on the main form to open the conversion module. The main form passed to the constructor is
 * the only state this control keeps.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Modules.EscolhaConversao
{
    /// <summary>
    /// Escolha do sistema legado (administradores): guarda o tipo e abre o módulo da conversão.
    /// </summary>
    public class UctEscolha : UctBaseModule
    {
        private readonly FrmPrincipal _frmPrincipal;

        private GroupControl groupControl1;
        private SimpleButton btnExcel;
        private SimpleButton btnGlobalSearch;
        private SimpleButton btnMoni;
        private SimpleButton btnRemoty;
        private SimpleButton btnSigmaCloud;

        public UctEscolha(FrmPrincipal frmPrincipal)
        {
            InitializeComponent();
            _frmPrincipal = frmPrincipal;
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
        }

        private void BtnLegado_Click(object sender, EventArgs e)
        {
            // Any new button must set Tag to a LegacyType and use this handler, because a missing
            // Tag makes the unboxing cast throw.
            LegacyTypeAccessor.SetLegacyType((LegacyType)((Control)sender).Tag);
            // O módulo da conversão substitui (e descarta) esta visão, então abre depois deste clique.
            _frmPrincipal.BeginInvoke(new Action(() => _frmPrincipal.EnableAcElementConversao(sender, e)));
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            btnExcel = new SimpleButton();
            btnGlobalSearch = new SimpleButton();
            btnMoni = new SimpleButton();
            btnRemoty = new SimpleButton();
            btnSigmaCloud = new SimpleButton();
            groupControl1.SuspendLayout();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(btnExcel);
            groupControl1.Controls.Add(btnGlobalSearch);
            groupControl1.Controls.Add(btnMoni);
            groupControl1.Controls.Add(btnRemoty);
            groupControl1.Controls.Add(btnSigmaCloud);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = "Escolha o sistema legado";
            // 
            // btnExcel
            // 
            btnExcel.Location = new System.Drawing.Point(20, 35);
            btnExcel.Name = "btnExcel";
            btnExcel.Size = new System.Drawing.Size(220, 30);
            btnExcel.Tag = LegacyType.Excel;
            btnExcel.Text = "Planilha Padrão (Excel)";
            btnExcel.Click += new EventHandler(BtnLegado_Click);
            // 
            // btnGlobalSearch
            // 
            btnGlobalSearch.Location = new System.Drawing.Point(20, 75);
            btnGlobalSearch.Name = "btnGlobalSearch";
            btnGlobalSearch.Size = new System.Drawing.Size(220, 30);
            btnGlobalSearch.Tag = LegacyType.GlobalSearch;
            btnGlobalSearch.Text = "Global Search";
            btnGlobalSearch.Click += new EventHandler(BtnLegado_Click);
            // 
            // btnMoni
            // 
            btnMoni.Location = new System.Drawing.Point(20, 115);
            btnMoni.Name = "btnMoni";
            btnMoni.Size = new System.Drawing.Size(220, 30);
            btnMoni.Tag = LegacyType.MoniSoftware;
            btnMoni.Text = "Moni Software";
            btnMoni.Click += new EventHandler(BtnLegado_Click);
            // 
            // btnRemoty
            // 
            btnRemoty.Location = new System.Drawing.Point(20, 155);
            btnRemoty.Name = "btnRemoty";
            btnRemoty.Size = new System.Drawing.Size(220, 30);
            btnRemoty.Tag = LegacyType.Remoty;
            btnRemoty.Text = "Remoty";
            btnRemoty.Click += new EventHandler(BtnLegado_Click);
            // 
            // btnSigmaCloud
            // 
            btnSigmaCloud.Location = new System.Drawing.Point(20, 195);
            btnSigmaCloud.Name = "btnSigmaCloud";
            btnSigmaCloud.Size = new System.Drawing.Size(220, 30);
            btnSigmaCloud.Tag = LegacyType.SigmaCloud;
            btnSigmaCloud.Text = "Sigma Cloud";
            btnSigmaCloud.Click += new EventHandler(BtnLegado_Click);
            // 
            // UctEscolha
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl1);
            Name = "UctEscolha";
            Size = new System.Drawing.Size(558, 552);
            groupControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
