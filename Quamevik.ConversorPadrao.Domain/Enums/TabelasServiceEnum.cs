/*
 * Table identifiers numbered 0 (Chaves) to 23 (GrVeiculosServicosAdicionais) in declaration order.
 * No member has an explicit value, so inserting or reordering one shifts every later value, which
 * matters if these values are ever stored or compared as integers.
 */
namespace Quamevik.ConversorPadrao.Domain.Enums
{
    public enum TabelasServiceEnum
    {
        Chaves,
        Clientes,
        ClientesHistorico,
        GrChip,
        GrVeiculosChip,        
        ClientesChip,       
        ProspectContatos,        
        ClientesContratos,
        ClientesGr,        
        ContasPagar,
        ContasReceberAjustes,
        ContasReceber,
        Produtos,
        HistoricoCustos,
        LocalizaProdutos,
        CorrigeLocados,        
        GrRastreador,
        GrVeiculosRastreador,
        SacQuestoes,
        ClientesServicosAdicionais,
        ReajusteVeiculos,
        GrVeiculos,
        Liberacoes,
        GrVeiculosServicosAdicionais
    }
}
