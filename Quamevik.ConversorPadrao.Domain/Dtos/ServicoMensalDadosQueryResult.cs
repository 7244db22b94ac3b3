/*
 * Monthly service data: batch invoice number, master client code, and the ValorMe, ValorNF and
 * ValorComadato amounts.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ServicoMensalDadosQueryResult
    {
        public int FaturaLote { get; set; }
        public long ClienteMestre { get; set; }
        public decimal ValorMe { get; set; }
        public decimal ValorNF { get; set; }
        public decimal ValorComadato { get; set; }
    }
}
