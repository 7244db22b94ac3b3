/*
 * Four public fields rather than properties, so reflection or binding that looks only at
 * properties skips them.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class PartitionSigma
    {
        public string description;
        public bool enabled;
        public string id;
        public string number;
    }
}
