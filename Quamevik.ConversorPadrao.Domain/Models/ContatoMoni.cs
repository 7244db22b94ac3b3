namespace Quamevik.ConversorPadrao.Domain.Models
{
    /// <summary>
    /// A contact of a Moni client. The birth date is kept as text, so it is not parsed here.
    /// </summary>
    public class ContatoMoni
    {
        #region Public Fields

        /// <summary>
        /// Celular
        /// </summary>
        public string Celular;

        /// <summary>
        /// Campo de E-mail
        /// </summary>
        public string Email;

        /// <summary>
        /// Campo de Nascimento
        /// </summary>
        public string Nascimento;

        /// <summary>
        /// Campo de Nome
        /// </summary>
        public string Nome;

        /// <summary>
        /// Campo de Observação
        /// </summary>
        public string Observacao;

        #endregion Public Fields
    }
}
