using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;

namespace Quamevik.ConversorPadrao.Presentation.Modules
{
    /// <summary>
    /// Base das visões: os elementos que o módulo põe no menu de FrmPrincipal, a carga dos dados e
    /// a visão ativa.
    /// </summary>
    public class UctBaseModule : UserControl
    {
        public IEnumerable<AccordionControlElement> ElementosMenu { get; protected set; } = new AccordionControlElement[0];

        public virtual void CarregarDadosFormulario()
        {
        }

        public virtual void SetActiveControl()
        {
        }
    }
}
