/*
 * Parameters for IChavesRepositorio.UpdateChaveList: a client code and its new key list string.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class UpdateChaveList
    {
        public long CodCliente { get; set; }
        public string ChaveList { get; set; }
    }
}
