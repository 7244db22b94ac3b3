/*
 * Loads an Excel workbook into memory, stores it in the static ExcelAccessor state, and reports
 * whether the selected legacy source counts as connected. OpenDataReader reads every sheet into a
 * DataSet and then sets the accessor flags. GetLegacyConnectionState reads those flags, or another
 * accessor's validation state, depending on the type LegacyTypeAccessor returns. FileName and
 * Folder are static, so the last opened file is shared by all instances.
 */
using ExcelDataReader;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Infra.Shared;
using System;
using System.IO;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Controllers
{
    public class ExcelController
    {
        public static string FileName { get; private set; }
        public static string Folder { get; private set; }

        public bool OpenConnectionExcel(string caminho) => Connections.GetConnectionExcel(caminho);
        public void CloseConnectionExcel() => Connections.connExcel.Close();
        public void OpenDataReader(string fileName)
        {
            try
            {
                FileName = fileName;
                // Folder keeps the path up to and including the last backslash. For
                // C:\dados\base.xlsx the last segment is 9 of 18 characters, which leaves
                // C:\dados\. A name with no backslash gives an empty Folder.
                Folder = fileName.Substring(0, fileName.Length - fileName.Split('\\').Last().Length);

                IExcelDataReader excelReader;
                // The stream is closed when this block ends, also when the reader or the load fails.
                using var stream = File.Open(fileName, FileMode.Open, FileAccess.Read);
                // The extension match ignores case, so ".XLSX" is read as OpenXML too; every other
                // extension goes to the binary reader.
                if (Path.GetExtension(fileName).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
                    excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
                else
                    excelReader = ExcelReaderFactory.CreateBinaryReader(stream);

                // UseHeaderRow makes the first row of each sheet become the DataTable column names
                // instead of a data row.
                var conf = new ExcelDataSetConfiguration
                {
                    ConfigureDataTable = _ => new ExcelDataTableConfiguration
                    {
                        UseHeaderRow = true
                    }
                };

                ExcelAccessor.SetExcelDataTables(excelReader.AsDataSet(conf));
                excelReader.Close();

                // These flags are set only after the whole workbook has loaded, so a failed open
                // or read leaves them as they were.
                ExcelAccessor.SetExcelConnState(true);
                ExcelAccessor.SetForceNewExcelConnRequest(false);
                ExcelAccessor.SetNewExcelConnRequest(true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool GetLegacyConnectionState()
        {
            // Excel depends on the flag set by OpenDataReader. MoniSoftware also needs a positive
            // EmpresaMoni. Any legacy type not listed is reported as not connected.
            switch (LegacyTypeAccessor.GetLegacyType())
            {
                case LegacyType.Excel:
                    if (ExcelAccessor.GetExcelConnState())
                        return true;
                    return false;
                case LegacyType.GlobalSearch:
                    if (GlobalSearchAccessor.GetGlobalSearchApiValidation() == false)
                        return false;
                    return true;
                case LegacyType.SigmaCloud:
                    if (SigmaCloudAccessor.GetSigmaCloudApiValidation() == false)
                        return false;
                    return true;
                case LegacyType.MoniSoftware:
                    return MoniAccessor.IsValidated && MoniAccessor.EmpresaMoni > 0;
                case LegacyType.Remoty:
                    return RemotyAccessor.GetRemotyApiValidation();
                default:
                    return false;
            }
        }
    }
}
