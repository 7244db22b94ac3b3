// Stands in for ExcelDataReader.DataSet (not served here): AsDataSet with a header-row option.
using System;
using System.Data;

namespace ExcelDataReader
{
    /// <summary>
    /// Carries only UseHeaderRow, while the library's class also has options such as
    /// EmptyColumnNamePrefix, FilterRow and FilterColumn.
    /// </summary>
    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public class ExcelDataSetConfiguration
    {
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; } = _ => new ExcelDataTableConfiguration();
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>
        /// One DataTable per sheet, named after it; with UseHeaderRow the first row gives the
        /// column names (an empty or repeated name becomes "Column{n}").
        /// </summary>
        public static DataSet AsDataSet(this IExcelDataReader reader, ExcelDataSetConfiguration configuration)
        {
            var dataSet = new DataSet();
            do
            {
                // configuration is used without a null check here; the library's AsDataSet makes
                // it an optional argument and accepts null.
                var tableConfiguration = configuration.ConfigureDataTable(reader);
                var table = new DataTable(reader.Name);
                var header = tableConfiguration.UseHeaderRow;
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                    {
                        var name = header ? Convert.ToString(reader.GetValue(table.Columns.Count)).Trim() : "";
                        if (name == "" || table.Columns.Contains(name))
                            name = "Column" + table.Columns.Count;
                        table.Columns.Add(name, typeof(object));
                    }
                    if (header)
                    {
                        header = false;
                        continue;
                    }
                    var row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                dataSet.Tables.Add(table);
            } while (reader.NextResult());
            return dataSet;
        }
    }
}
