/*
 * Single-column result holding a monthly service's code as long.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos.ServicosMenaisDtos
{
    public class CodInternoServicoMensalQueryResult
    {
        public long CodServico{ get; set; }
    }
}
