/*
 * Declares the contract for a client's monthly and additional services. It covers reading charges
 * and service data, updating monthly, comodato and NF values, writing history records, and
 * managing TipoFaturamento entries per unit. Client-level members take a codCliente or a DTO,
 * while additional-service and TipoFaturamento members work by description, name, unit or code.
 */
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.ServicosMenaisDtos;

namespace Quamevik.ConversorPadrao.Domain.Interfaces.Repositorios
{
    public interface IServicosMensaisRepositorio
    {
        CobrancaServicoMensalQueryResult SelectCobrancaMensal(long codCliente, long CodServico);
        ServicoMensalDadosQueryResult SelectServicosDados(long codCliente);
        void UpdateServicoAdicionais(ServicoAdicionalCli data);
        void UpdateValorMensal(decimal valorMe, long codCliente);
        /// <summary>
        /// Sets the comodato value together with valorMe, whereas UpdateValorMensal takes only
        /// valorMe.
        /// </summary>
        void UpdateValoresMensais(decimal valorMe, decimal valorComodato, long codCliente);
        void UpdateValorNf(FaturamentoDados data);
        void UpdateValorMe(FaturamentoDados data);
        /// <summary>
        /// This is the only insert that returns a CodInternoQueryResult, which gives the caller the
        /// new record's code.
        /// </summary>
        CodInternoQueryResult InsertClienteHistorico(ClienteHistorico data);
        void UpdateStatusFaturamentoLote(int ativo, long codCliente);
        QuantidadeQueryResult CountServicosAdicionaisCliente(long codService, long codCliente);
        void InsertClientesServicoAdicionaisHistorico(ClientesHistoricoServicosAdicionais dados);
        CodInternoQueryResult SelectCodInternoServicoAdicional(string descricao);
        void InsertServicoAdicional(string descricao);
        CodInternoQueryResult SelectCodTipoFaturamento(string tipoFaturamento, long unidade);
        CodInternoQueryResult SelectUltimoCodTipoFaturamento();
        /// <summary>
        /// Takes codTipoFat from the caller instead of returning one.
        /// </summary>
        void InsertTipoFaturamento(string tipoFaturamento, long codTipoFat, long unidade);
        QuantidadeQueryResult CountTipoFaturamento(string where, object param);
        void AlteraStatusTipoFaturamento(long codTipoFat, string status);
        /// <summary>
        /// Returns a DateTime directly rather than a query-result object.
        /// </summary>
        System.DateTime ObterDataCadastroCliente(long codCliente);
        CodInternoServicoMensalQueryResult ObterServicosMensaisCliente(long codCliente, long codServico);
        /// <summary>
        /// Answers with a bool for the client and service pair.
        /// </summary>
        bool ClienteUtilizaServicoDaPlanilha(long codCliente, long codServico);
        CodInternoServicoMensalQueryResult ObterServicoCadastroCliente(long codCliente);
    }
}
