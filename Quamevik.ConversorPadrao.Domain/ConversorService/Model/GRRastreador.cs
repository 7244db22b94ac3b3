namespace ConversorService.Model
{
    using System;

    /// <summary>
    /// Tabela que gera o IMEI do rastreador.
    /// </summary>
    public class GRRastreador
    {
        #region Public Properties

        /// <summary>
        /// ID único do chip
        /// </summary>
        public string IDChip { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Modelo do rastreador
        /// </summary>
        public string Modelo { get; set; }

        #region Public Properties

        /// <summary>
        /// Unidade Faturamento que comprou o rastreador
        /// </summary>
        public long Unidade { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Tracker protocol at Telvotra. It pairs with TelvotraModelo, and both are ints, so 0 is
        /// what an unset value reads as rather than null.
        /// </summary>
        public int TelvotraProtocolo { get; set; }

        /// <summary>
        /// Modelo compatível do Rastreador na Telvotra.
        /// </summary>
        public int TelvotraModelo { get; set; }

        #region Public Properties

        /// <summary>
        /// Data de cadastro
        /// </summary>
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Código de integração
        /// </summary>
        public string FulltrackCode { get; set; }

        /// <summary>
        /// ID único da versão do rastreador.
        /// </summary>
        public string IDVersao { get; set; }

        /// <summary>
        /// Log de alterações realizadas nesse registro.
        /// </summary>
        public string LogRastreador { get; set; }

        /// <summary>
        /// Código de integração de outro sistema
        /// </summary>
        public string GRIntegracao { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Marks a tracker that has already been converted, so that repeated runs can skip it
        /// instead of duplicating it.
        /// </summary>
        public bool Convertido { get; set; }
        /// <summary>
        /// Holds the tracker's key in the legacy source as text, so it can be matched back to the
        /// original record.
        /// </summary>
        public string CodRastreadorLegado { get; set; }
        /// <summary>
        /// Identifies the migration run that produced this tracker. It is an int here, matching
        /// GRChip.
        /// </summary>
        public int CodMigracao { get; set; }
    }
}
