/*
 * Key number with its partition text and monitoring company text, read back from a query.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class DadosChaveQueryResult
    {
        public int Chave { get; set; }

        public string Particao { get; set; }

        public string EmpresaMonitoramento { get; set; }
    }
}
