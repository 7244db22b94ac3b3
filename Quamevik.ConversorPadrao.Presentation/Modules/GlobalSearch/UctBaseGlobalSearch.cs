/*
 * Gives the UctBaseVisoes base the Global Search module's two titled views, connection and
 * conversion data, and creates each one when the base requests it.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Presentation.Modules.GlobalSearch
{
    /// <summary>
    /// Módulo Global Search: a conexão com o legado e, conectado, a conversão.
    /// </summary>
    public class UctBaseGlobalSearch : UctBaseVisoes
    {
        public UctBaseGlobalSearch(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Conexão Global Search", TipoVisoes.ConexaoGlobalSearch), ("Dados da Conversão", TipoVisoes.DadosConversao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // The connection view gets this module so that, once connected, it can call
            // SetActiveVision(DadosConversao) and get the conversion view built here.
            return visao == TipoVisoes.DadosConversao ? (UctBaseModule)new UctDadosConversao(_frmPrincipal) : new UctConexaoGlobalSearch(this);
        }
    }
}
