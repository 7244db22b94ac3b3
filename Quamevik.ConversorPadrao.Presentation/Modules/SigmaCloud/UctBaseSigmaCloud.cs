/*
 * Sets up the Sigma Cloud module with two views, token connection first and conversion data
 * second. A fresh view is built each time the host switches to one.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Presentation.Modules.SigmaCloud
{
    /// <summary>
    /// Módulo Sigma Cloud: a conexão com o legado e, conectado, a conversão.
    /// </summary>
    public class UctBaseSigmaCloud : UctBaseVisoes
    {
        public UctBaseSigmaCloud(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Conexão Sigma Cloud", TipoVisoes.ConexaoSigmaCloud), ("Dados da Conversão", TipoVisoes.DadosConversao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // Any value but DadosConversao gets the connection view, which keeps this host so it
            // can switch views itself.
            return visao == TipoVisoes.DadosConversao ? (UctBaseModule)new UctDadosConversao(_frmPrincipal) : new UctConexaoSigmaCloud(this);
        }
    }
}
