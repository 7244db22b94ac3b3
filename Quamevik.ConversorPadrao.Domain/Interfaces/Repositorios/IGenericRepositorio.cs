/*
 * Declares the data-access contract for Unidade, Empresa and entity data, schema changes,
 * migrations and conversion logs. Most lookups return a single query-result object, while
 * SelectMigracoes, SelectUFCadastradas, SelectIntegracoes and ObterLogConversao return lists.
 * Several members take a where string paired with an untyped param object, so the caller supplies
 * the filter and its values together.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao;
using Quamevik.ConversorPadrao.Domain.Enums;
using System.Collections.Generic;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IGenericRepositorio
    {
        UnidadeQueryResult SelectCodUnidades();
        UnidadeQueryResult SelectUnidades(IEnumerable<long> codUnidades, bool admin);
        EmpresaQueryResult SelectEmpresaCliente(long codCliente);
        string ValidaBaseService();
        /// <summary>
        /// Shares the table, column and data-type string shape with UpdateEstruturasTipoDado,
        /// AlteraTipoDadoColuna and AlteraColuna, so only the method name tells them apart.
        /// </summary>
        void UpdateEstruturas(string nomeTabela, string nomeColuna, string tipoDado);
        void UpdateEstruturasTipoDado(string nomeTabela, string nomeColuna, string tipoDado);
        void UpdateCodEntidade(long codEntidade, string codigo);
        void AjustMaskClientes(string conversionUser);
        /// <summary>
        /// Returns a plain int, unlike the other count members, which return a
        /// QuantidadeQueryResult.
        /// </summary>
        int CountClientesGeneric(string where, object param);
        /// <summary>
        /// When codUnidade is omitted, zero is passed.
        /// </summary>
        EmpresaQueryResult SelectEmpresasList(long codUnidade = 0);
        UnidadeQueryResult SelectUnidadeCliente(string codCliente);
        DadoEntidadeQueryResult SelectDadosEntidades(long entidade);
        EmpresaQueryResult SelectEmpresaRemoty(string token, long unidade);
        void InsertDadosEntidades(long codEntidade, string descreve);
        QuantidadeQueryResult CountDadosEntidades(long codEntidade, string descreve);
        CodInternoQueryResult SelectCodInternoEntidade(string where, object param);
        void InsertDadosEntidadesCodigo(long codEntidade, string descreve, string codigo);
        void AlteraTipoDadoColuna(string tableName, string columnName, string dataType);
        void AlteraColuna(string tableName, string columnName, string dataType);
        /// <summary>
        /// When there is no filter, callers can omit where and param, which then default to an
        /// empty string and null. The two enums pick the target and the kind of operation.
        /// </summary>
        void PersistService(TabelasServiceEnum tabela, object classObj, OperacaoDbEnum operacao, string where = "", object param = null);
        QuantidadeQueryResult ValidaColunaExistente(string tabela, string coluna);
        QuantidadeQueryResult CountUnidade(string where, object param);
        QuantidadeQueryResult CountConexaoSigma(string where, object param);
        QuantidadeQueryResult CountEmpresa(string where, object param);
        ValidacaoCamposQueryResult ValidacaoCampos(string tabela, string coluna);
        void CriaLogsConversao();
        /// <summary>
        /// Sets up the migration id storage that InsertMigracao writes into.
        /// </summary>
        void CriaIdConversao();
        List<MigracoesQueryResult> SelectMigracoes();
        CodInternoQueryResult SelectCodInternoMigracao(string migracao);
        void InsertMigracao(string migracao, System.DateTime data);
        /// <summary>
        /// The migration id is a string here, while codMigracao is an int.
        /// </summary>
        void InsertLogMigracao(string idMigracao, int codMigracao, string logs, bool sobreposicao, string usuario);
        void AjusteSistemaLegado(string coluna);
        List<UFQueryResult> SelectUFCadastradas();
        List<IntegracaoQueryResult> SelectIntegracoes();
        List<LogConversaoDto> ObterLogConversao();
    }
}
