/*
 * Holds one product record entirely as strings that start empty, including numeric values such as
 * CUSTO, LUCRO, MINIMO, MAXIMO and PRECO_VENDA. Moving these into the typed fields of Produtos
 * needs parsing and a rule for empty text.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ProdutoExcel
    {
        public string COD_PRODUTO_LEGADO { get; set; } = string.Empty;
        public string COD_PRODUTO { get; set; } = string.Empty;
        public string DESCRICAO { get; set; } = string.Empty;
        public string DESCRICAO_ALTERNATIVA { get; set; } = string.Empty;
        public string UNIDADE_MEDIDA { get; set; } = string.Empty;
        /// <summary>
        /// Produtos keeps Custo as a decimal and Minimo and Maximo as ints, and it has a Lucro2
        /// field rather than a field named LUCRO.
        /// </summary>
        public string CUSTO { get; set; } = string.Empty;
        public string LUCRO { get; set; } = string.Empty;
        public string COD_FABRICANTE { get; set; } = string.Empty;
        public string SECAO { get; set; } = string.Empty;
        public string GRUPO { get; set; } = string.Empty;
        public string SUB_GRUPO { get; set; } = string.Empty;
        public string MARCA { get; set; } = string.Empty;
        public string GRUPO_ORCAMENTO { get; set; } = string.Empty;
        public string NCM { get; set; } = string.Empty;
        public string CODIGO_BARRAS { get; set; } = string.Empty;
        public string CEST { get; set; } = string.Empty;
        public string ATIVO { get; set; } = string.Empty;
        public string MINIMO { get; set; } = string.Empty;
        public string MAXIMO { get; set; } = string.Empty;
        public string SITUACAO_TRIBUTARIA { get; set; } = string.Empty;
        /// <summary>
        /// The tax codes come in pairs: one for the product and a NAO_CONTRIBUINTE variant.
        /// Produtos has the matching CSOSN, CSTNContr and CSOSNNContr fields.
        /// </summary>
        public string CST_PRODUTO { get; set; } = string.Empty;
        public string CST_NAO_CONTRIBUINTE { get; set; } = string.Empty;
        public string CSOSN_PRODUTO { get; set; } = string.Empty;
        public string CSOSN_NAO_CONTRIBUINTE { get; set; } = string.Empty;
        public string PRECO_VENDA { get; set; } = string.Empty;
        public string APLICACAO_ESPECIFICACAO_TECNICA { get; set; } = string.Empty;
        /// <summary>
        /// These match Produtos.CstIBSCBS and Produtos.cClassTrib by name, though the casing
        /// differs.
        /// </summary>
        public string CST_IBSCBS { get; set; } = string.Empty;
        public string C_CLASS_TRIB { get; set; } = string.Empty;
    }
}
