/*
 * Declares an empty class with only a parameterless constructor that does nothing.
 */
using ExcelDataReader;

namespace Quamevik.ConversorPadrao.Application.Readings
{
    public class ExcelReadings
    {
        public ExcelReadings()
        {
        }
    }
}
