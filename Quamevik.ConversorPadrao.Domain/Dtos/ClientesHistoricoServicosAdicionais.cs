namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    /// <summary>
    /// Before and after values for one additional service quamevik a history entry, covering price,
    /// quantity and discount.
    /// </summary>
    public class ClientesHistoricoServicosAdicionais
    {
        public long CodHistorico { get; set; }

        public long CodServico { get; set; }

        public decimal ValorAnterior { get; set; }

        public decimal NovoValor { get; set; }

        public decimal QuantidadeAnterior { get; set; }

        public decimal NovaQuantidade { get; set; }

        public decimal DescontoAnterior { get; set; }

        public decimal NovoDesconto { get; set; }

    }
}
