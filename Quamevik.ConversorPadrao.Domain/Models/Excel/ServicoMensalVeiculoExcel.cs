/*
 * Three text fields that start empty; COD_VEICULO_LEGADO matches GRVeiculos.CodVeiculoLegado by
 * name.
 */
namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ServicoMensalVeiculoExcel
    {
        public string COD_VEICULO_LEGADO { get; set; } = string.Empty;
        public string DESCRICAO { get; set; } = string.Empty;
        public string VALOR_MENSAL { get; set; } = string.Empty;
    }
}
