/*
 * Runs a fixed sequence of calls on the shared InfraController instance: three setup steps, then
 * one UpdateEstruturas call per table and column. Each of those calls passes a table name, a
 * column name, a SQL type text and false. The calls run in the written order with no error
 * handling here, so an exception from any call skips every call after it. No state is kept between
 * calls.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;

namespace Quamevik.ConversorPadrao.Application.Controllers
{
    public static class UpdateEstruturasController
    {
        /// <summary>
        /// Reads InfraController.Instancia on every use, and the class holds no reference of its
        /// own.
        /// </summary>
        private static InfraController Controller => InfraController.Instancia;

        public static void Update()
        {
            // These three steps run before any column call, so if one throws, no UpdateEstruturas
            // call is made.
            Controller.CriaIdConversao();
            Controller.CriaLogsConversor();
            Controller.AjustaSistemaLegado();

            // Clientes gets a Bit flag, a legacy code of up to 150 characters and an int
            // CodMigracao. Its three bank fields have the same Varchar widths, 15, 20 and 20, that
            // ContasReceber uses below.
            Controller.UpdateEstruturas("Clientes", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("Clientes", "CodClienteLegado", "Varchar(150)", false);
            Controller.UpdateEstruturas("Clientes", "CodMigracao", "int", false);
            Controller.UpdateEstruturas("Clientes", "AgenciaBancariaLegado", "Varchar(15)", false);
            Controller.UpdateEstruturas("Clientes", "ContaBancariaLegado", "Varchar(20)", false);
            Controller.UpdateEstruturas("Clientes", "CedenteBancarioLegado", "Varchar(20)", false);

            // The vehicle and tracker tables follow the same three columns: Convertido as Bit, a
            // legacy code as Varchar(30) or Varchar(50), and CodMigracao. The type text is passed
            // exactly as written, whether "int" or "Int".
            Controller.UpdateEstruturas("GRVeículos", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("GRVeículos", "CodVeiculoLegado", "Varchar(30)", false);
            Controller.UpdateEstruturas("GRVeÍculos", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("GRRastreador", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("GRRastreador", "CodRastreadorLegado", "Varchar(50)", false);
            Controller.UpdateEstruturas("GRRastreador", "CodMigracao", "Int", false);

            // ContasReceber has the widest set. Besides the three shared columns it carries a
            // three-character legacy bank code and bank fields as wide as those of Clientes.
            Controller.UpdateEstruturas("ContasReceber", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("ContasReceber", "CodDuplicataLegado", "Varchar(30)", false);
            Controller.UpdateEstruturas("ContasReceber", "CodBancoLegado", "Varchar(3)", false);
            Controller.UpdateEstruturas("ContasReceber", "AgenciaBancariaLegado", "Varchar(15)", false);
            Controller.UpdateEstruturas("ContasReceber", "ContaBancariaLegado", "Varchar(20)", false);
            Controller.UpdateEstruturas("ContasReceber", "CedenteBancarioLegado", "Varchar(20)", false);
            Controller.UpdateEstruturas("ContasReceber", "CodMigracao", "Int", false);

            // ContasPagar, Produtos and GRChip repeat the three shared columns, each with a
            // Varchar(30) legacy code.
            Controller.UpdateEstruturas("ContasPagar", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("ContasPagar", "CodDuplicataLegado", "Varchar(30)", false);
            Controller.UpdateEstruturas("ContasPagar", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("Produtos", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("Produtos", "CodProdutoLegado", "Varchar(30)", false);
            Controller.UpdateEstruturas("Produtos", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("GRChip", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("GRChip", "CodChipLegado", "Varchar(30)", false);
            Controller.UpdateEstruturas("GRChip", "CodMigracao", "Int", false);

            // SACQuestões and GRVeículosServiçosAdicionais get only the Convertido flag and
            // CodMigracao, with no legacy code column.
            Controller.UpdateEstruturas("SACQuestões", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("SACQuestões", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("GRVeículosServiçosAdicionais", "Convertido", "Bit", false);
            Controller.UpdateEstruturas("GRVeículosServiçosAdicionais", "CodMigracao", "Int", false);

            // Each of the last four tables gets just CodMigracao as Int.
            Controller.UpdateEstruturas("Chaves", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("CorrigeLocados", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("ProspectsContatos", "CodMigracao", "Int", false);

            Controller.UpdateEstruturas("ClientesServiçosAdicionais", "CodMigracao", "Int", false);
        }
    }
}
