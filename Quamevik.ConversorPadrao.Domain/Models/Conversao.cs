/*
 * Holds one boolean per data category plus the PermiteSobreposicao flag, and the constructor
 * clears each of them.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class Conversao
    {
        /// <summary>
        /// The assignments match the default value of bool, so a new instance starts with every
        /// category off.
        /// </summary>
        public Conversao()
        {
            Clientes = false;
            ServicosMensais = false;
            Chaves = false;
            ContasPagar = false;
            ContasReceber = false;
            Veiculos = false;
            Chip = false;
            Rastreadores = false;
            Produtos = false;
            ProdutosInstalados = false;
            PessoasContatos = false;
            PerguntasSAC = false;
            PermiteSobreposicao = false;
            ServicosMensaisVeic = false;
        }

        #region Properties

        public bool Clientes { get; set; }

        public bool ServicosMensais { get; set; }

        public bool Chaves { get; set; }

        public bool ContasPagar { get; set; }

        public bool ContasReceber { get; set; }

        public bool Veiculos { get; set; }

        public bool Chip { get; set; }

        public bool Rastreadores { get; set; }

        public bool Produtos { get; set; }

        public bool ProdutosInstalados { get; set; }

        public bool PessoasContatos { get; set; }

        public bool PerguntasSAC { get; set; }

        public bool ServicosMensaisVeic { get; set; }

        /// <summary>
        /// Unlike the other flags, it names no data category, though the constructor clears it
        /// alongside them.
        /// </summary>
        public bool PermiteSobreposicao { get; set; }
        #endregion Public Properties
    }
}
