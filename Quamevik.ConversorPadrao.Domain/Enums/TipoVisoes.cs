/*
 * Ten view identifiers, numbered 0 (ConexaoService) to 9 (HistoricoConversao).
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum TipoVisoes
    {
        ConexaoService,
        ConexaoPlanilha,
        DadosConversao,
        ConexaoSigmaCloud,
        ConexaoMoni,
        ConexaoRemoty,
        ConexaoGlobalSearch,
        EscolhaConversao,
        AlterarConfiguracao,
        HistoricoConversao
    }
}
