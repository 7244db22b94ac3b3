/*
 * Settings area with two views, each passed to the base as a caption and TipoVisoes pair;
 * CriarVisao builds the control for the chosen view.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Configuracao
{
    /// <summary>
    /// Configurações: o histórico das conversões e a conexão com o Service.
    /// </summary>
    public class UctBaseConfiguracao : UctBaseVisoes
    {
        public UctBaseConfiguracao(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Histórico de Conversões", TipoVisoes.HistoricoConversao), ("Conexão com o Service", TipoVisoes.AlterarConfiguracao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // Every value other than HistoricoConversao yields a UctConexaoService.
            return visao == TipoVisoes.HistoricoConversao ? (UctBaseModule)new UctHistorico() : new UctConexaoService();
        }
    }
}
