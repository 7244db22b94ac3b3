/*
 * Client and number keys passed to the SelectPlanilhaUltimaDuplicata lookups.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class SelectPlanilhaDto
    {
        public string Cliente { get; set; }
        public string Numero { get; set; }
    }
}
