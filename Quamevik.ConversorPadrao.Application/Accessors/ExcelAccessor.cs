/*
 * Holds, in static fields shared by the whole process, the worksheet read as a DataSet and three
 * flags about the worksheet connection. Each member only reads or overwrites one field, so the
 * last setter call wins and nothing resets on its own.
 */
using System.Data;

namespace Quamevik.ConversorPadrao.Application.Accessors
{
    /// <summary>
    /// Planilha lida (uma tabela por aba) e o estado da conexão com ela.
    /// </summary>
    public static class ExcelAccessor
    {
        /// <summary>
        /// Null until SetExcelDataTables is first called.
        /// </summary>
        private static DataSet _excelDataTables;
        private static bool _excelConnState;
        private static bool _forceNewExcelConnRequest;
        private static bool _newExcelConnRequest;

        public static DataSet GetExcelDataTables() => _excelDataTables;

        public static void SetExcelDataTables(DataSet excelDataTables) => _excelDataTables = excelDataTables;

        public static bool GetExcelConnState() => _excelConnState;

        public static void SetExcelConnState(bool excelConnState) => _excelConnState = excelConnState;

        public static bool GetForceNewExcelConnRequest() => _forceNewExcelConnRequest;

        public static void SetForceNewExcelConnRequest(bool forceNewExcelConnRequest) => _forceNewExcelConnRequest = forceNewExcelConnRequest;

        public static void SetNewExcelConnRequest(bool newExcelConnRequest) => _newExcelConnRequest = newExcelConnRequest;
    }
}
