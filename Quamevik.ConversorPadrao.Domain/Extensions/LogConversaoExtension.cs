/*
 * Adds ObterTotalConversao to LogConversao, which returns the sum of its twelve per-category
 * quantities. For example, 10 clients plus 5 keys with zeros elsewhere give 15.
 */
using Quamevik.ConversorPadrao.Domain.Models;

namespace Quamevik.ConversorPadrao.Domain.Extensions
{
    public static class LogConversaoExtension
    {
        public static int ObterTotalConversao(this LogConversao log)
        {
            // Plain int addition, unchecked by default, so an extremely large total wraps
            // negative; calling this on a null log throws NullReferenceException.
            return log.ClientesQuantity +
                        log.ServicosMensaisQuantity +
                        log.ChavesQuantity +
                        log.ContasReceberQuantity +
                        log.ContasPagarQuantity +
                        log.ProdutosQuantity +
                        log.ProdutosInstaladosQuantity +
                        log.VeiculosGrQuantity +
                        log.ChipsGprsQuantity +
                        log.RastreadoresQuantity +
                        log.PessoasContatosQuantity +
                        log.PerguntasSACQuantity;
        }
    }
}
