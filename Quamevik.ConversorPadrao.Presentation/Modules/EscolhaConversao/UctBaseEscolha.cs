/*
 * Hosts one child view inside this module and swaps it when the active view changes.
 * SetActiveControl requests the selection view, and the ActiveModel setter does the work. It
 * removes and disposes the current child, builds a new UctEscolha that fills the area, and asks it
 * to load its data. The shared form reference from the constructor is passed on to each child it
 * creates.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using System.Linq;
using System.Windows.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Modules.EscolhaConversao
{
    public class UctBaseEscolha : UctBaseModule
    {
        private UctBaseModule control;
        private TipoVisoes activeModel;
        private FrmPrincipal _frmPrincipal;

        private System.ComponentModel.IContainer components;
        private FlyoutPanel flyoutPanel2;
        private FlyoutPanelControl flyoutPanelControl2;
        private AccordionControl accordionControl1;
        private AccordionControlElement accordionControlElement1;

        public UctBaseEscolha(FrmPrincipal frmPrincipal)
        {
            InitializeComponent();

            _frmPrincipal = frmPrincipal;
            // This must run after InitializeComponent, because accordionControl1 is still null
            // before the designer code creates it.
            ElementosMenu = accordionControl1.Elements.ToArray();
        }


        public TipoVisoes ActiveModel
        {
            get => activeModel;
            private set
            {
                // Setting the same view again does nothing. Repeated SetActiveControl calls keep
                // the existing child and its state instead of rebuilding it.
                if (activeModel != value)
                {
                    if (control != null)
                    {
                        // Clearing Parent first takes the old child out of this control's Controls
                        // collection before it is disposed.
                        control.Parent = null;
                        control.Dispose();
                    }

                    // Only EscolhaConversao creates a child. Any other value leaves the area
                    // empty.
                    if (value == TipoVisoes.EscolhaConversao)
                    {
                        control = new UctEscolha(_frmPrincipal)
                        {
                            Dock = DockStyle.Fill,
                            Parent = this
                        };
                        // Data is loaded only after Parent is set, so the child is already docked
                        // inside this control when it fills itself.
                        control.CarregarDadosFormulario();
                    }
                }

                activeModel = value;
            }
        }

        public override void SetActiveControl()
        {
            ActiveModel = TipoVisoes.EscolhaConversao;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UctBaseEscolha));
            flyoutPanel2 = new FlyoutPanel();
            flyoutPanelControl2 = new FlyoutPanelControl();
            accordionControl1 = new AccordionControl();
            accordionControlElement1 = new AccordionControlElement();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel2)).BeginInit();
            flyoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanelControl2)).BeginInit();
            flyoutPanelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accordionControl1)).BeginInit();
            SuspendLayout();
            // 
            // flyoutPanel2
            // 
            flyoutPanel2.Controls.Add(flyoutPanelControl2);
            flyoutPanel2.Location = new System.Drawing.Point(12, 165);
            flyoutPanel2.Name = "flyoutPanel2";
            flyoutPanel2.Size = new System.Drawing.Size(150, 150);
            flyoutPanel2.TabIndex = 2;
            // 
            // flyoutPanelControl2
            // 
            flyoutPanelControl2.Controls.Add(accordionControl1);
            flyoutPanelControl2.Dock = DockStyle.Fill;
            flyoutPanelControl2.FlyoutPanel = flyoutPanel2;
            flyoutPanelControl2.Location = new System.Drawing.Point(0, 0);
            flyoutPanelControl2.Name = "flyoutPanelControl2";
            flyoutPanelControl2.Size = new System.Drawing.Size(150, 150);
            flyoutPanelControl2.TabIndex = 0;
            // 
            // accordionControl1
            // 
            accordionControl1.Dock = DockStyle.Fill;
            accordionControl1.Elements.AddRange(new AccordionControlElement[] { accordionControlElement1 });
            accordionControl1.Location = new System.Drawing.Point(2, 2);
            accordionControl1.Name = "accordionControl1";
            accordionControl1.Size = new System.Drawing.Size(146, 146);
            accordionControl1.TabIndex = 1;
            // 
            // accordionControlElement1
            // 
            accordionControlElement1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("accordionControlElement1.ImageOptions.SvgImage");
            accordionControlElement1.ImageOptions.SvgImageSize = new System.Drawing.Size(35, 35);
            accordionControlElement1.Name = "accordionControlElement1";
            accordionControlElement1.Style = ElementStyle.Item;
            accordionControlElement1.Text = "Escolha Conversão";
            // 
            // UctBaseEscolha
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flyoutPanel2);
            Name = "UctBaseEscolha";
            Size = new System.Drawing.Size(626, 388);
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel2)).EndInit();
            flyoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(flyoutPanelControl2)).EndInit();
            flyoutPanelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accordionControl1)).EndInit();
            ResumeLayout(false);
        }
    }
}
