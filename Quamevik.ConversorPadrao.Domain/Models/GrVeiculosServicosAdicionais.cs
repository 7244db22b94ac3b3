/*
 * Links an extra service and its value to a vehicle code; the migration code here is long, not
 * int.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class GrVeiculosServicosAdicionais
    {
        #region Properties

        public long CodVeiculo { get; set; }

        public long CodServico { get; set; }

        public decimal ValorServico { get; set; }

        public long CodMigracao { get; set; }

        #endregion
    }
}
