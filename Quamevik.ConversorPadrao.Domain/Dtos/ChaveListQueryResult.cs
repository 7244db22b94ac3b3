/*
 * Result of IChavesRepositorio.SelectChaveList, holding one client's key list as a single string.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ChaveListQueryResult
    {
        public string Lista { get; set; }
    }
}
