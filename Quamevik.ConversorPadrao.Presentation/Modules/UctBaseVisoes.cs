using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules
{
    /// <summary>
    /// Host de um módulo do menu: um elemento por visão, e uma visão por vez preenchendo esta
    /// área (a primeira ao abrir o módulo).
    /// </summary>
    public abstract class UctBaseVisoes : UctBaseModule
    {
        protected readonly FrmPrincipal _frmPrincipal;
        private readonly TipoVisoes _visaoInicial;
        private UctBaseModule control;
        private TipoVisoes? activeModel;

        protected UctBaseVisoes(FrmPrincipal frmPrincipal, params (string Texto, TipoVisoes Visao)[] visoes)
        {
            _frmPrincipal = frmPrincipal;
            _visaoInicial = visoes[0].Visao;
            ElementosMenu = visoes.Select(v => CriarElemento(v.Texto, v.Visao)).ToArray();
        }

        protected abstract UctBaseModule CriarVisao(TipoVisoes visao);

        public override void SetActiveControl()
        {
            SetActiveVision(_visaoInicial);
        }

        public void SetActiveVision(TipoVisoes visao)
        {
            // Elementos que ficaram no menu depois que o módulo foi trocado não fazem nada.
            if (activeModel == visao || IsDisposed)
                return;

            // A visão da conversão em andamento não pode ser trocada; a conversão pede o legado conectado.
            if (Functions.GetConvertionState())
            {
                Alert.WarningOK("Conversão em andamento, aguarde o término!");
                return;
            }
            if (visao == TipoVisoes.DadosConversao && !Functions.GetLegacyConnectionState())
            {
                Alert.WarningOK("Conecte-se ao legado antes de seguir para a conversão!");
                return;
            }

            if (control != null)
            {
                control.Parent = null;
                control.Dispose();
            }
            control = CriarVisao(visao);
            control.Dock = DockStyle.Fill;
            control.Parent = this;
            control.CarregarDadosFormulario();
            activeModel = visao;
        }

        private AccordionControlElement CriarElemento(string texto, TipoVisoes visao)
        {
            var elemento = new AccordionControlElement { Name = "acElement" + visao, Style = ElementStyle.Item, Text = texto };
            elemento.Click += (s, e) => SetActiveVision(visao);
            return elemento;
        }
    }
}
