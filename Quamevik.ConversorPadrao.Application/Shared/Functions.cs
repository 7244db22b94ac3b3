using Quamevik.ConversorPadrao.Domain.Enums;

namespace Quamevik.ConversorPadrao.Application.Shared
{
    /// <summary>
    /// Métodos Estáticos Internos da Aplicação
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// A single process-wide flag with no locking; all callers share one conversion state.
        /// </summary>
        static bool _runningConvertion = false;

        /// <summary>
        /// Método que indica que a Conversão Foi Iniciada
        /// </summary>
        public static void ConvertionStarted()
        {
            _runningConvertion = true;
        }

        /// <summary>
        /// Método que indica que a Conversão Foi Encerrada
        /// </summary>
        public static void ConvertionClosed()
        {
            _runningConvertion = false;
        }

        /// <summary>
        /// Método que retorna se o conversor está Convertendo
        /// </summary>
        /// <returns></returns>
        public static bool GetConvertionState() => _runningConvertion;

        /// <summary>
        /// Método que valida se a conexão com o Sistema Legado está estabelecida
        /// </summary>
        /// <returns></returns>
        public static bool GetLegacyConnectionState()
        {
            // Each legacy source reports connection differently: Excel by an open connection, the
            // API sources by a prior validation call.
            switch (Accessors.LegacyTypeAccessor.GetLegacyType())
            {
                case LegacyType.Excel:
                    if (Accessors.ExcelAccessor.GetExcelConnState()) return true;
                    return false;
                case LegacyType.GlobalSearch:
                    if (!Accessors.GlobalSearchAccessor.GetGlobalSearchApiValidation()) return false;
                    return true;
                case LegacyType.SigmaCloud:
                    if (!Accessors.SigmaCloudAccessor.GetSigmaCloudApiValidation()) return false;
                    return true;
                case LegacyType.MoniSoftware:
                    // Moni counts as connected only when validated and a company code greater than
                    // zero is set.
                    return (Accessors.MoniAccessor.IsValidated) && (Accessors.MoniAccessor.EmpresaMoni > 0);
                #region Desenvolvimento

                case LegacyType.Remoty:
                    return Accessors.RemotyAccessor.GetRemotyApiValidation();

                #endregion Desenvolvimento
                default:
                    // Any legacy type not listed is treated as disconnected.
                    return false;
            }
        }
    }
}
