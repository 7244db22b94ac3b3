namespace Quamevik.ConversorPadrao.Domain.Models
{
    /// <summary>
    /// Tabela criada dentro de outro banco para que seja ligada as tabelas diferentes, referencia o SIGMA.
    /// </summary>
    public class Chaves
    {
        #region Public Properties

        /// <summary>
        /// Código do cliente do SIGMA
        /// </summary>
        public string CodCliente { get; set; }

        /// <summary>
        /// Chave código do cliente do MONI
        /// </summary>
        public string Chave { get; set; }

        /// <summary>
        /// Chave código da partição do MONI
        /// </summary>
        public string Particao { get; set; }

        /// <summary>
        /// Unlike the other Sigma codes here, this company code is a long, while Unidade is a
        /// string.
        /// </summary>
        public long EmpresaSigma { get; set; }

        /// <summary>
        /// Código do monitoramento no MONI
        /// </summary>
        public int IDMonitoramento { get; set; }

        /// <summary>
        /// Código da partição no MONI
        /// </summary>
        public int IDParticao { get; set; }

        /// <summary>
        /// The billing unit is stored as text here, whereas Clientes.Unidade is a long.
        /// </summary>
        public string Unidade { get; set; }

        #endregion Public Properties

        /// <summary>
        /// Identifies the migration run that created this key link.
        /// </summary>
        public int CodMigracao { get; set; }
    }
}
