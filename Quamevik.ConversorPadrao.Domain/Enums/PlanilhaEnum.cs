/*
 * One member per spreadsheet kind, numbered 0 (Chaves) to 13 (ServicoMensalVeiculo) in declaration
 * order; inserting a member shifts every later value.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum PlanilhaEnum
    {
        Chaves,
        ContasPagar,
        ContasReceber,
        Contatos,
        Clientes,
        Produtos,
        ProdutosInstalados,
        Rastreadores,
        Chips,
        SacQuestoes,
        ServicosMensais,
        Veiculos,
        Inconsistencias,
        ServicoMensalVeiculo
    }
}
