/*
 * Four public fields rather than properties, so reflection that looks only at properties skips
 * them.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class RemotyEquipment
    {
        public int idUser;
        public int idEquipment;
        public string nmAccount;
        public string nmPartition;
    }
}
