namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe de Ajustes dentro de Contas a Receber
    /// </summary>
    public class ContasReceberAjustes
    {
        #region Public Properties

        /// <summary>
        /// Código da duplicata.
        /// </summary>
        public long CodDuplicata { get; set; }

        /// <summary>
        /// Campo do cliente que esse ajuste é funcioná
        /// </summary>
        public string Cliente { get; set; }

        /// <summary>
        /// Campo da EMPRESA que esse ajuste é funcioná
        /// </summary>
        public long Empresa { get; set; }

        /// <summary>
        /// Campo do Número que esse ajuste é funcioná
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Campo da LETRA que esse ajuste é funcioná
        /// </summary>
        public string Letra { get; set; }

        /// <summary>
        /// Campo da REC_PAG que esse ajuste é funcioná
        /// </summary>
        public string RecPag { get; set; }

        /// <summary>
        /// Campo da DATA_AJUSTE que esse ajuste é funcioná
        /// </summary>
        public DateTime DataAjuste { get; set; }

        /// <summary>
        /// Campo da AJUSTE que esse ajuste é funcioná
        /// </summary>
        public string Ajuste { get; set; }

        /// <summary>
        /// Campo da USUARIO que esse ajuste é funcioná
        /// </summary>
        public string Usuario { get; set; }

        #endregion Public Properties
    }
}
