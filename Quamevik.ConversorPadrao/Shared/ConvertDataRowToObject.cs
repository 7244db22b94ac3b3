/*
 * Fills objects of type T from DataRow values by reflection. Each column is matched to a public
 * property whose name is the column name upper-cased. The list overload creates one new T per row
 * through the single-row overload, which in turn delegates to SetItemFromRow. Columns with no
 * matching property, and DBNull cells, are skipped, so those properties keep their initial values.
 */
using Quamevik.ConversorPadrao.Application.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Quamevik.ConversorPadrao.Shared
{
    public static class ConvertDataRowToObject
    {
        public static List<T> CreateItemFromRow<T>(DataTable dt) where T : new()
        {
            List<T> Lista = new List<T>();

            foreach (DataRow row in dt.Rows)
            {
                Lista.Add(CreateItemFromRow<T>(row));
            }

            return Lista;
        }

        public static T CreateItemFromRow<T>(DataRow row) where T : new()
        {
            T item = new T();
            SetItemFromRow(item, row);
            return item;
        }

        public static void SetItemFromRow<T>(T item, DataRow row) where T : new()
        {
            // go through each column
            foreach (DataColumn c in row.Table.Columns)
            {
                // find the property for the column
                Type objType = item.GetType();
                // GetProperty without binding flags is case-sensitive, so only properties declared
                // in upper case can match. For example, column "Nome" maps to a property "NOME"
                // but not to "Nome".
                PropertyInfo p = objType.GetProperty(c.ColumnName.ToUpper());

                // if exists, set the value
                if (p != null && row[c] != DBNull.Value)
                {
                    // Any property whose name begins with DATA or VENCIMENTO is treated as a date.
                    // Text that does not parse leaves result as DateTime.MinValue, and that value
                    // is what gets assigned.
                    if (p.Name.ToUpper().StartsWith("DATA") || p.Name.ToUpper().StartsWith("VENCIMENTO"))
                    {
                        DateTime.TryParse(row[c].ToString(), out DateTime result);
                        p.SetValue(item, result, null);
                    }
                    else if (p.PropertyType.Name == "Int32")
                    {
                        // The choice is made by the CLR type name, so only int properties take
                        // this branch. Unparseable text, such as "12,5", assigns 0.
                        Int32.TryParse(row[c].ToString(), out Int32 result);
                        p.SetValue(item, result, null);
                    }
                    else
                    {
                        // All other properties receive trimmed text. SetValue throws
                        // ArgumentException if such a property is not a string.
                        p.SetValue(item, row[c].DefaultString(""), null);
                    }
                }
            }
        }
    }
}
