namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe de movimento envolvido na baixa do título. Pode atender uma duplicata ou mais.
    /// </summary>
    public class ContasMovimento
    {
        #region Public Fields

        /// <summary>
        /// Campo da BrasPagID
        /// </summary>
        public string BrasPagID;

        /// <summary>
        /// Campo do CodInterno
        /// </summary>
        public int CodInterno;

        /// <summary>
        /// Campo da DataBaixaDuplicata
        /// </summary>
        public DateTime DataBaixaDuplicata;

        /// <summary>
        /// Campo da DataMovimento
        /// </summary>
        public DateTime DataMovimento;

        /// <summary>
        /// Campo da Duplicata
        /// </summary>
        public int Duplicata;

        /// <summary>
        /// Campo da Forma de Pagamento
        /// </summary>
        public string FormaPgto;

        /// <summary>
        /// Campo do Juros
        /// </summary>
        public decimal Juros;

        /// <summary>
        /// Campo da ObsBaixaAvulsa
        /// </summary>
        public string ObsBaixaAvulsa;

        /// <summary>
        /// Campo da Planilha
        /// </summary>
        public int PlanílhaCaixa;

        /// <summary>
        /// Campo de RecPag
        /// </summary>
        public string RecPag;

        /// <summary>
        /// Campo da Usuário
        /// </summary>
        public string Usuário;

        /// <summary>
        /// Campo do Valor
        /// </summary>
        public decimal Valor;

        #endregion Public Fields
    }
}
