/*
 * Gives the UctBaseVisoes base the Remoty module's two titled views, connection and conversion
 * data, and creates each one on request.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Remoty
{
    /// <summary>
    /// Módulo Remoty: a conexão com o legado e, conectado, a conversão.
    /// </summary>
    public class UctBaseRemoty : UctBaseVisoes
    {
        public UctBaseRemoty(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Conexão Remoty", TipoVisoes.ConexaoRemoty), ("Dados da Conversão", TipoVisoes.DadosConversao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // UctConexaoRemoty gets this module so that, after a successful connect, it can switch
            // to the DadosConversao view built here.
            return visao == TipoVisoes.DadosConversao ? (UctBaseModule)new UctDadosConversao(_frmPrincipal) : new UctConexaoRemoty(this);
        }
    }
}
