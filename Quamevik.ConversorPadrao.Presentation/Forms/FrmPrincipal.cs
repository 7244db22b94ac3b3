/*
 * Hosts one module control at a time inside panelDock and swaps it when a hamburger menu group is
 * clicked. On load, PreparaFormularioUsuario picks the first view from the session's
 * AdminConversor flag: admins get the choice view, everyone else is fixed to the Excel conversion
 * view. Each Carregar method disposes the previous module, builds the new one in panelDock, copies
 * its menu elements into the matching accordion group, activates that group, then loads data and
 * sets focus. User switch and exit register a logoff through the shared InfraController only for
 * non-admin sessions.
 */
namespace Quamevik.ConversorPadrao.Presentation.Forms
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.FluentDesignSystem;
    using DevExpress.XtraBars.Navigation;

    using Quamevik.ConversorPadrao.Application.Accessors;
    using Quamevik.ConversorPadrao.Application.Controllers;
    using Quamevik.ConversorPadrao.Application.Controllers.Infra;
    using Quamevik.ConversorPadrao.Domain.Data.Management;
    using Quamevik.ConversorPadrao.Domain.Enums;
    using Quamevik.ConversorPadrao.Presentation.Modules;
    using Quamevik.ConversorPadrao.Presentation.Modules.Configuracao;
    using Quamevik.ConversorPadrao.Presentation.Modules.EscolhaConversao;
    using Quamevik.ConversorPadrao.Presentation.Modules.Excel;
    using Quamevik.ConversorPadrao.Presentation.Modules.GlobalSearch;
    using Quamevik.ConversorPadrao.Presentation.Modules.Moni;
    using Quamevik.ConversorPadrao.Presentation.Modules.Remoty;
    using Quamevik.ConversorPadrao.Presentation.Modules.SigmaCloud;
    using Quamevik.ConversorPadrao.Presentation.Shared;

    public partial class FrmPrincipal : FluentDesignForm
    {
        #region Properties

        /// <summary>
        /// Resolved from the singleton on every access rather than cached in the form.
        /// </summary>
        private InfraController Controller { get => InfraController.Instancia; }

        /// <summary>
        /// Read from the singleton on every access, so each check uses whatever session instance is
        /// current at that moment.
        /// </summary>
        private SessaoUsuario Sessao { get => SessaoUsuario.Instancia; }

        #endregion

        #region Attributes
        /// <summary>
        /// The single module currently shown in panelDock; null until the first view loads, then
        /// disposed and replaced by each Carregar method.
        /// </summary>
        private UctBaseModule control;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        #endregion

        #region Constructors

        public FrmPrincipal()
        {
            this.InitializeComponent();
            Version AppVersion = Assembly.GetExecutingAssembly().GetName().Version;
            this.lblVersao.Text = $"v{AppVersion.Major}.{AppVersion.Minor}.{AppVersion.Build}";
        }

        /// <summary>
        /// Runs on load and again after a successful user switch. The conversion group starts
        /// hidden here and becomes visible only for non-admins, or later through
        /// EnableAcElementConversao.
        /// </summary>
        public void PreparaFormularioUsuario()
        {
            UpdateEstruturasController.Update();
            this.acElementConversao.Visible = false;
            if (Sessao.AdminConversor)
            {
                this.acElementEscolha.Visible = true;
                this.CarregarViewEscolha();
            }
            else
            {

                // Storing Excel as the legacy type makes later clicks on the conversion group,
                // which read LegacyTypeAccessor, reopen the Excel view.
                LegacyTypeAccessor.SetLegacyType(LegacyType.Excel);
                this.acElementEscolha.Visible = false;
                this.acElementConversao.Visible = true;
                this.CarregarViewConversao(LegacyType.Excel);
            }
        }

        /// <summary>
        /// Has the EventHandler signature so it can be attached to an event; it reveals the
        /// conversion group and loads the view for the stored legacy type.
        /// </summary>
        public void EnableAcElementConversao(Object sender, EventArgs e)
        {
            this.acElementConversao.Visible = true;
            this.acElementConversao_Click(sender, e);
        }

        /// <summary>
        /// Turns all three menu groups on or off together, so no navigation is possible while they
        /// are disabled.
        /// </summary>
        public void HabilitarMenus(bool state)
        {
            this.acElementConversao.Enabled = state;
            this.acElementConfiguracao.Enabled = state;
            this.acElementEscolha.Enabled = state;
        }
        #endregion

        #region Events Handlers

        private void FrmDevPrincipal_Load(Object sender, EventArgs e)
        {
            this.PreparaFormularioUsuario();
        }

        private void BarBtnItemTrocarUsuario_ItemClick(Object sender, ItemClickEventArgs e)
        {
            try
            {
                // The login form is disposed when this block exits, whether the dialog was
                // accepted or not.
                using (FrmLogin login = this.CriarFormulario<FrmLogin>())
                {
                    //TrocaUsuario
                    SessaoUsuario sessao = SessaoUsuario.Instancia;
                    // Admin sessions never register a logoff; the same rule applies in
                    // BarBtnItemSair_ItemClick.
                    if (!sessao.AdminConversor)
                    {
                        this.Controller.RegistrarLogoff(sessao);
                    }

                    // The main window stays hidden while the login dialog is open; on OK it is
                    // shown again and rebuilt for the new session, otherwise the application
                    // window closes.
                    this.Hide();
                    if (login.ShowForm(this) == DialogResult.OK)
                    {
                        this.Show();
                        this.PreparaFormularioUsuario();
                    }
                    else
                    {
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from logoff registration or the login dialog is shown to the user
                // as a plain message.
                Alert.InformationOK(ex.Message);
            }
        }

        private void BarBtnItemSair_ItemClick(Object sender, ItemClickEventArgs e)
        {
            //Sair
            SessaoUsuario sessao = SessaoUsuario.Instancia;
            if (!sessao.AdminConversor)
            {
                this.Controller.RegistrarLogoff(sessao);
            }

            this.Close();
        }

        private void acElementEscolha_Click(Object sender, EventArgs e)
        {
            this.CarregarViewEscolha();
        }

        private void acElementConversao_Click(Object sender, EventArgs e)
        {
            // Uses the stored legacy type, so the view matches the last type chosen or the Excel
            // default set for non-admins.
            this.CarregarViewConversao(LegacyTypeAccessor.GetLegacyType());
        }

        private void acElementConfiguracao_Click(Object sender, EventArgs e)
        {
            this.CarregarViewConfiguracao();
        }
        #endregion

        #region Private Methods

        private void CarregarViewEscolha()
        {
            // Disposing the old module first keeps only one module alive in panelDock.
            if (this.control != null)
            {
                this.control.Dispose();
            }
            // Clearing first stops the group's child elements from piling up when the same group
            // is clicked repeatedly.
            this.acElementEscolha.Elements.Clear();
            this.control = new UctBaseEscolha(this)
            {
                Dock = DockStyle.Fill,
                Parent = this.panelDock,
            };
            this.acElementEscolha.Elements.AddRange(this.control.ElementosMenu.ToArray());
            // Processes pending paints so the new module is drawn before its data loading starts.
            this.Update();
            this.acHamburgerMenu.ActiveGroup = this.acElementEscolha;
            // Data is loaded only after the group is active, and focus is set last, once the
            // controls hold their data.
            this.control.CarregarDadosFormulario();
            this.control.SetActiveControl();
        }
        private void CarregarViewConversao(LegacyType type)
        {
            if (this.control != null)
            {
                this.control.Dispose();
            }
            this.acElementConversao.Elements.Clear();
            // Each case builds its module the same way, filling panelDock; only the module type
            // differs by legacy source.
            switch (type)
            {
                case LegacyType.Excel:
                    this.control = new UctBaseExcel(this)
                    {
                        Dock = DockStyle.Fill,
                        Parent = this.panelDock,
                    };
                    break;
                case LegacyType.GlobalSearch:
                    this.control = new UctBaseGlobalSearch(this)
                    {
                        Dock = DockStyle.Fill,
                        Parent = this.panelDock,
                    };
                    break;
                case LegacyType.MoniSoftware:
                    this.control = new UctBaseMoni(this)
                    {
                        Dock = DockStyle.Fill,
                        Parent = this.panelDock,
                    };
                    break;
                case LegacyType.Remoty:
                    this.control = new UctBaseRemoty(this)
                    {
                        Dock = DockStyle.Fill,
                        Parent = this.panelDock,
                    };
                    break;
                case LegacyType.SigmaCloud:
                    this.control = new UctBaseSigmaCloud(this)
                    {
                        Dock = DockStyle.Fill,
                        Parent = this.panelDock,
                    };
                    break;
                default:
                    break;
            }
            // Same sequence as the choice view: menu elements, repaint, active group, data, then
            // focus.
            this.acElementConversao.Elements.AddRange(this.control.ElementosMenu.ToArray());
            this.Update();
            this.acHamburgerMenu.ActiveGroup = this.acElementConversao;
            this.control.CarregarDadosFormulario();
            this.control.SetActiveControl();
        }

        /// <summary>
        /// Follows the same dispose, rebuild, menu, activate, load and focus order as the other two
        /// views.
        /// </summary>
        private void CarregarViewConfiguracao()
        {
            if (this.control != null)
            {
                this.control.Dispose();
            }
            this.acElementConfiguracao.Elements.Clear();
            this.control = new UctBaseConfiguracao(this)
            {
                Dock = DockStyle.Fill,
                Parent = this.panelDock,
            };
            this.acElementConfiguracao.Elements.AddRange(this.control.ElementosMenu.ToArray());
            this.Update();
            this.acHamburgerMenu.ActiveGroup = this.acElementConfiguracao;
            this.control.CarregarDadosFormulario();
            this.control.SetActiveControl();
        }

        #endregion
    }
}
