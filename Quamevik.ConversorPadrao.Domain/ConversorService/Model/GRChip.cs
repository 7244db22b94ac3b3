namespace ConversorService.Model
{
    using System;

    /// <summary>
    /// Tabela que gera o SERIAL do chip
    /// </summary>
    public class GRChip
    {
        /// <summary>
        /// Area code (DDD) of the chip's line. Like the other
        /// fields, it is a plain string, so no format or length is enforced at this point.
        /// </summary>
        public string DDD { get; set; }

        #region Public Properties

        /// <summary>
        /// Linha que o chip é cadastrado
        /// </summary>
        public string Linha { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Código da operadora do chip.
        /// </summary>
        public long Operadora { get; set; }

        #region Public Properties

        /// <summary>
        /// Número de série do chip.
        /// </summary>
        public string Serial { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Unidade Faturamento
        /// </summary>
        public decimal Unidade { get; set; }

        #region Public Properties

        /// <summary>
        /// Data de cadastro do chip.
        /// </summary>
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Log de alterações realizadas nesse registro.
        /// </summary>
        public string LogChip { get; set; }

        /// <summary>
        /// DDI da linha do chip.
        /// </summary>
        public string DDI { get; set; }

        /// <summary>
        /// Código de integração
        /// </summary>
        public string GRIntegracao { get; set; }

        /// <summary>
        /// Campo FullTrackCode
        /// </summary>
        public string FullTrackCode { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Marks a chip that has already been written to the target system. A converted chip can
        /// then be recognised, so that a rerun does not insert it twice.
        /// </summary>
        public bool Convertido { get; set; }
        /// <summary>
        /// Holds the chip's key in the legacy source as text, so the key does not need to be
        /// numeric. It is used to trace a migrated row back to its origin.
        /// </summary>
        public string CodChipLegado { get; set; }
        /// <summary>
        /// Identifies the migration run that produced this row. It is an int, whereas
        /// GrVeiculosServicosAdicionais stores the same concept as a long.
        /// </summary>
        public int CodMigracao { get; set; }
    }
}
