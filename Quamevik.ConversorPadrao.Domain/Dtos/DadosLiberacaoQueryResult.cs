/*
 * Release lookup result: whether release is granted, the user and the message.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class DadosLiberacaoQueryResult
    {
        public bool Liberacao { get; set; }
        public string Usuario { get; set; }
        public string Mensagem { get; set; }
    }
}
