/*
 * Gives the UctBaseVisoes base the Excel module's two titled views, spreadsheet connection and
 * conversion data, and builds whichever view the base asks for.
 */
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Presentation.Modules.Excel
{
    /// <summary>
    /// Módulo Planilha: a conexão com o legado e, conectado, a conversão.
    /// </summary>
    public class UctBaseExcel : UctBaseVisoes
    {
        public UctBaseExcel(FrmPrincipal frmPrincipal)
            : base(frmPrincipal, ("Conexão Planilha", TipoVisoes.ConexaoPlanilha), ("Dados da Conversão", TipoVisoes.DadosConversao))
        {
        }

        protected override UctBaseModule CriarVisao(TipoVisoes visao)
        {
            // Any value other than DadosConversao, ConexaoPlanilha included, yields the connection
            // view, built with this module as its owner. The conversion view gets the main form
            // instead.
            return visao == TipoVisoes.DadosConversao ? (UctBaseModule)new UctDadosConversao(_frmPrincipal) : new UctConexaoExcel(this);
        }
    }
}
