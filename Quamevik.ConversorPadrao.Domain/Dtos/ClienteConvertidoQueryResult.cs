/*
 * Result of IClientesRepositorio.ClienteConvertidoVerificacao, carrying one integer Convertido
 * value for a client.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ClienteConvertidoQueryResult
    {
        public int Convertido { get; set; }
    }
}
