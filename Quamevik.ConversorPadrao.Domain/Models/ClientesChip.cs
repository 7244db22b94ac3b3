/*
 * Links a client code, kept as text, to a numeric chip code.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ClientesChip
    {
        #region Properties

        public string CodCliente { get; set; }

        public long CodChip { get; set; }

        #endregion
    }
}
