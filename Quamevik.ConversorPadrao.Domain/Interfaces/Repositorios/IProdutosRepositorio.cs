/*
 * Declares the product data-access contract for unit assignment, cost and price, stock, counts,
 * code lookups and entity information. Most members are keyed by a long product code.
 * CountProduto, SelectProdutoUnidade and SelectCodProduto instead take a where string with its
 * parameter object.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IProdutosRepositorio
    {
        void UpdateProdutoUnidade(long codProduto, long unidade);
        ProdutoCustosPrecoQueryResult SelectCustosPreco(long codProduto);
        ProdutoEstoqueQueryResult SelectProdutoEstoque(long codProduto);
        QuantidadeQueryResult CountProdutosTotal();
        QuantidadeQueryResult CountProduto(string where, object param);
        CodProdutoQueryResult GetCodigoProduto(long codProduto);
        /// <summary>
        /// Unlike GetCodigoProduto, this takes a legacy code and requires the migration code
        /// alongside it.
        /// </summary>
        CodProdutoQueryResult GetCodigoProdutoLegado(long codProdutoLegado, long codMigracao);
        ProdutoEstoqueQueryResult SelectEstoques();
        QuantidadeQueryResult SelectQuantidadeProdutoEstoque(long codProduto);
        QuantidadeQueryResult CountProdutosInstalados(long codProduto, long codCliente);
        void GravaLogProdutos(long codProduto, string usuarioConversao);
        UnidadeQueryResult SelectProdutoUnidade(string where, object param);
        CodInternoQueryResult SelectCodInternoLocalizaProdutos(long codProduto);
        void UpdateEmpresaLocalizaProdutos(long CodEmpresa, string CodInterno, long CodProduto);
        CodInternoQueryResult SelectCodProduto(string where, object param);
        /// <summary>
        /// Returns a sequence of entity information for one entity code, not a single query-result
        /// object.
        /// </summary>
        IEnumerable<InformacoesDadosEntidadesQueryResult> GetInformacoesDadosEntidades(long codEntidade);
        /// <summary>
        /// Returns a raw long rather than a QuantidadeQueryResult. It is filtered by product,
        /// company and tipoEstoque together.
        /// </summary>
        long GetQuantidadeProdutoLocalizaProdutos(long codProduto, long codEmpresa, long tipoEstoque);
    }
}
