/*
 * Holds one product record in typed form: codes as longs, prices, costs and stock as decimals,
 * flags as bools and tax codes as strings. DataCadastro, Convertido and CodMigracao have explicit
 * initialisers of DateTime.MinValue, false and 0, the same values their types would give anyway.
 * Every string starts null rather than empty.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class Produtos
    {
        public long CodProduto { get; set; }
        public long Similar { get; set; }
        public string CodFabricante { get; set; }
        public long CodMarca { get; set; }
        public string Descricao { get; set; }
        public string DescricaoAlternativa { get; set; }
        public string AplicacaoEspecificacaoTecnica { get; set; }
        public string DescricaoNF { get; set; }
        public long CodSecao { get; set; }
        public long CodGrupo { get; set; }
        public long CodSubGrupo { get; set; }
        public string Unidade { get; set; }
        public decimal PrecoAnterior { get; set; }
        public decimal Preco { get; set; }
        public decimal Estoque { get; set; }
        public decimal Custo { get; set; }
        public DateTime DataCadastro { get; set; } = DateTime.MinValue;
        public string Localiza1 { get; set; }
        public string Localiza2 { get; set; }
        public string Localiza3 { get; set; }
        public bool VendaNegativa { get; set; }
        /// <summary>
        /// Minimo and Maximo are ints while Estoque is a decimal, so fractional limits cannot be
        /// stored.
        /// </summary>
        public int Minimo { get; set; }
        public int Maximo { get; set; }
        public string Classe { get; set; }
        public bool Cancelado { get; set; }
        public decimal CustoReposicao { get; set; }
        public decimal CustoGerencial { get; set; }
        public decimal CustoMedio { get; set; }
        public string SituacaoTributaria { get; set; }
        public decimal SubstituicaoTributaria { get; set; }
        public string CodSituacaoTributaria { get; set; }
        public long MasterGrade { get; set; }
        public string TipoMoeda { get; set; }
        public bool CobraLocado { get; set; }
        public decimal Lucro2 { get; set; }
        /// <summary>
        /// CodUnidade is a decimal while the other code fields are longs, so whole-number codes are
        /// held in a decimal here.
        /// </summary>
        public decimal CodUnidade { get; set; }
        public string NCM { get; set; }
        public string CSOSN { get; set; }
        public string CodigoBarras { get; set; }
        public string CEST { get; set; }
        public string GrupoOrcamento { get; set; }
        public string CSTNContr { get; set; }
        public string CSOSNNContr { get; set; }
        public string CstIBSCBS { get; set; }
        public string cClassTrib { get; set; }
        public bool Convertido { get; set; } = false;
        /// <summary>
        /// Shares its name with ProdutoExcel.COD_PRODUTO_LEGADO, in a different casing.
        /// </summary>
        public string CodProdutoLegado { get; set; }
        public int CodMigracao { get; set; } = 0;

    }
}
