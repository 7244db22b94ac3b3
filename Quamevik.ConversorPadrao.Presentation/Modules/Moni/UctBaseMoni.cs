/*
 * Gives the UctBaseVisoes base the Moni module's two titled views, connection and conversion data,
 * and builds whichever view the base requests.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Moni
{
    /// <summary>
    /// Módulo Moni: a conexão com o legado e, conectado, a conversão.
    /// </summary>
    public class UctBaseMoni : UctBaseVisoes
    {
        public UctBaseMoni(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Conexão Moni", TipoVisoes.ConexaoMoni), ("Dados da Conversão", TipoVisoes.DadosConversao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // Any value other than DadosConversao yields UctConexaoMoni, built with this module as
            // its owner. The conversion view receives the main form.
            return visao == TipoVisoes.DadosConversao ? (UctBaseModule)new UctDadosConversao(_frmPrincipal) : new UctConexaoMoni(this);
        }
    }
}
