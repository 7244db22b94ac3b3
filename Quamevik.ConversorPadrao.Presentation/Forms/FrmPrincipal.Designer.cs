namespace Quamevik.ConversorPadrao.Presentation.Forms
{
    partial class FrmPrincipal
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.fluentDesignFormContainer1 = new DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormContainer();
            this.panelDock = new System.Windows.Forms.Panel();
            this.acHamburgerMenu = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.acElementEscolha = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.acElementConversao = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.acElementConfiguracao = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.fluentDesignFormControl1 = new DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl();
            this.barBtnItemTrocaEmpresa = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnItemTrocarUsuario = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnItemSair = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.fluentFormDefaultManager = new DevExpress.XtraBars.FluentDesignSystem.FluentFormDefaultManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblVersao = new DevExpress.XtraEditors.LabelControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnUsuario = new DevExpress.XtraBars.BarButtonItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::Quamevik.GeradorRelatorios.Desktop.Forms.FrmWaitForm), true, true);
            this.fluentDesignFormContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acHamburgerMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentFormDefaultManager)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // fluentDesignFormContainer1
            // 
            this.fluentDesignFormContainer1.AutoScroll = false;
            this.fluentDesignFormContainer1.Controls.Add(this.panelDock);
            this.fluentDesignFormContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fluentDesignFormContainer1.Location = new System.Drawing.Point(250, 30);
            this.fluentDesignFormContainer1.Name = "fluentDesignFormContainer1";
            this.fluentDesignFormContainer1.Size = new System.Drawing.Size(558, 552);
            this.fluentDesignFormContainer1.TabIndex = 0;
            // 
            // panelDock
            // 
            this.panelDock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDock.Location = new System.Drawing.Point(0, 0);
            this.panelDock.Name = "panelDock";
            this.panelDock.Size = new System.Drawing.Size(558, 552);
            this.panelDock.TabIndex = 3;
            // 
            // acHamburgerMenu
            // 
            this.acHamburgerMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.acHamburgerMenu.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.acElementEscolha,
            this.acElementConversao,
            this.acElementConfiguracao});
            this.acHamburgerMenu.Location = new System.Drawing.Point(0, 30);
            this.acHamburgerMenu.Name = "acHamburgerMenu";
            this.acHamburgerMenu.RootDisplayMode = DevExpress.XtraBars.Navigation.AccordionControlRootDisplayMode.Footer;
            this.acHamburgerMenu.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Default;
            this.acHamburgerMenu.Size = new System.Drawing.Size(250, 552);
            this.acHamburgerMenu.TabIndex = 1;
            this.acHamburgerMenu.ViewType = DevExpress.XtraBars.Navigation.AccordionControlViewType.HamburgerMenu;
            // 
            // acElementEscolha
            // 
            this.acElementEscolha.Expanded = true;
            this.acElementEscolha.Hint = "Escolha Legado";
            this.acElementEscolha.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("acElementEscolha.ImageOptions.SvgImage")));
            this.acElementEscolha.Name = "acElementEscolha";
            this.acElementEscolha.Text = "Ecolha Legado";
            this.acElementEscolha.Click += new System.EventHandler(this.acElementEscolha_Click);
            // 
            // acElementConversao
            // 
            this.acElementConversao.Expanded = true;
            this.acElementConversao.Hint = "Conversao";
            this.acElementConversao.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("acElementConversao.ImageOptions.SvgImage")));
            this.acElementConversao.Name = "acElementConversao";
            this.acElementConversao.Text = "Conversão";
            this.acElementConversao.Click += new System.EventHandler(this.acElementConversao_Click);
            // 
            // acElementConfiguracao
            // 
            this.acElementConfiguracao.ControlFooterAlignment = DevExpress.XtraBars.Navigation.AccordionItemFooterAlignment.Default;
            this.acElementConfiguracao.Expanded = true;
            this.acElementConfiguracao.Hint = "Configurações";
            this.acElementConfiguracao.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("acElementConfiguracao.ImageOptions.SvgImage")));
            this.acElementConfiguracao.Name = "acElementConfiguracao";
            this.acElementConfiguracao.Text = "Configurações";
            this.acElementConfiguracao.Click += new System.EventHandler(this.acElementConfiguracao_Click);
            // 
            // fluentDesignFormControl1
            // 
            this.fluentDesignFormControl1.FluentDesignForm = this;
            this.fluentDesignFormControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnItemTrocaEmpresa,
            this.barBtnItemTrocarUsuario,
            this.barBtnItemSair,
            this.barSubItem2});
            this.fluentDesignFormControl1.Location = new System.Drawing.Point(0, 0);
            this.fluentDesignFormControl1.Manager = this.fluentFormDefaultManager;
            this.fluentDesignFormControl1.Name = "fluentDesignFormControl1";
            this.fluentDesignFormControl1.Size = new System.Drawing.Size(808, 30);
            this.fluentDesignFormControl1.TabIndex = 2;
            this.fluentDesignFormControl1.TabStop = false;
            this.fluentDesignFormControl1.TitleItemLinks.Add(this.barSubItem2);
            // 
            // barBtnItemTrocaEmpresa
            // 
            this.barBtnItemTrocaEmpresa.Caption = "Trocar Empresa";
            this.barBtnItemTrocaEmpresa.Id = 9;
            this.barBtnItemTrocaEmpresa.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnItemTrocaEmpresa.ImageOptions.SvgImage")));
            this.barBtnItemTrocaEmpresa.Name = "barBtnItemTrocaEmpresa";
            // 
            // barBtnItemTrocarUsuario
            // 
            this.barBtnItemTrocarUsuario.Caption = "Trocar Usuário";
            this.barBtnItemTrocarUsuario.Id = 10;
            this.barBtnItemTrocarUsuario.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnItemTrocarUsuario.ImageOptions.SvgImage")));
            this.barBtnItemTrocarUsuario.Name = "barBtnItemTrocarUsuario";
            this.barBtnItemTrocarUsuario.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnItemTrocarUsuario_ItemClick);
            // 
            // barBtnItemSair
            // 
            this.barBtnItemSair.Caption = "Sair";
            this.barBtnItemSair.Id = 11;
            this.barBtnItemSair.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barBtnItemSair.ImageOptions.SvgImage")));
            this.barBtnItemSair.Name = "barBtnItemSair";
            this.barBtnItemSair.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnItemSair_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barSubItem2.Caption = "Menu do Usuário";
            this.barSubItem2.Id = 8;
            this.barSubItem2.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem2.ImageOptions.SvgImage")));
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemTrocarUsuario),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItemSair)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // fluentFormDefaultManager
            // 
            this.fluentFormDefaultManager.DockingEnabled = false;
            this.fluentFormDefaultManager.Form = this;
            this.fluentFormDefaultManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnItemTrocaEmpresa,
            this.barBtnItemTrocarUsuario,
            this.barBtnItemSair,
            this.barSubItem2});
            this.fluentFormDefaultManager.MaxItemId = 49;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 582);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(808, 22);
            this.panel1.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblVersao);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(748, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(60, 22);
            this.panel4.TabIndex = 8;
            // 
            // lblVersao
            // 
            this.lblVersao.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblVersao.Location = new System.Drawing.Point(34, 0);
            this.lblVersao.Name = "lblVersao";
            this.lblVersao.Padding = new System.Windows.Forms.Padding(0, 3, 6, 2);
            this.lblVersao.Size = new System.Drawing.Size(26, 18);
            this.lblVersao.TabIndex = 12;
            this.lblVersao.Text = "(...)";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(612, 22);
            this.panel2.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelControl4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(196, 22);
            this.panel3.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl4.Location = new System.Drawing.Point(0, 0);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Padding = new System.Windows.Forms.Padding(3, 3, 6, 2);
            this.labelControl4.Size = new System.Drawing.Size(83, 18);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "Fabrikam Tecnologia";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Name = "barSubItem1";
            // 
            // btnUsuario
            // 
            this.btnUsuario.ActAsDropDown = true;
            this.btnUsuario.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnUsuario.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.btnUsuario.Caption = "Usuário";
            this.btnUsuario.Id = 5;
            this.btnUsuario.Name = "btnUsuario";
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // FrmPrincipal
            // 
            this.AccessibleDescription = "s";
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 604);
            this.ControlContainer = this.fluentDesignFormContainer1;
            this.Controls.Add(this.fluentDesignFormContainer1);
            this.Controls.Add(this.acHamburgerMenu);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fluentDesignFormControl1);
            this.FluentDesignFormControl = this.fluentDesignFormControl1;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmPrincipal.IconOptions.Icon")));
            this.IconOptions.Image = global::Quamevik.ConversorPadrao.Presentation.Properties.Resources.Quamevik_Icone;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(808, 604);
            this.MinimumSize = new System.Drawing.Size(808, 604);
            this.Name = "FrmPrincipal";
            this.NavigationControl = this.acHamburgerMenu;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fabrikam Conversor Padrão";
            this.Load += new System.EventHandler(this.FrmDevPrincipal_Load);
            this.fluentDesignFormContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.acHamburgerMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentFormDefaultManager)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormContainer fluentDesignFormContainer1;
        private DevExpress.XtraBars.Navigation.AccordionControl acHamburgerMenu;
        private DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl fluentDesignFormControl1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement acElementEscolha;
        private DevExpress.XtraBars.FluentDesignSystem.FluentFormDefaultManager fluentFormDefaultManager;
        private DevExpress.XtraBars.Navigation.AccordionControlElement acElementConversao;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private DevExpress.XtraBars.Navigation.AccordionControlElement acElementConfiguracao;
        private DevExpress.XtraBars.BarButtonItem barBtnItemTrocaEmpresa;
        private DevExpress.XtraBars.BarButtonItem barBtnItemTrocarUsuario;
        private DevExpress.XtraBars.BarButtonItem barBtnItemSair;
        private System.Windows.Forms.Panel panelDock;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl lblVersao;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem btnUsuario;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
    }
}
