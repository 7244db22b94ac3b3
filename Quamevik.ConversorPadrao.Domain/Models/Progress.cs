namespace Quamevik.ConversorPadrao.Domain.Models
{
    /// <summary>
    /// Classe para controlar a barra de progresso das conversões
    /// </summary>
    public class Progress
    {
        #region Public Properties

        /// <summary>
        /// Percentual da progressão da conversão.
        /// </summary>
        public int Percentual { get; set; }

        /// <summary>
        /// Complemento que deve ser atualizado na label do loading de progresso.
        /// </summary>
        public string Complemento { get; set; }

        #endregion Public Properties
    }
}
