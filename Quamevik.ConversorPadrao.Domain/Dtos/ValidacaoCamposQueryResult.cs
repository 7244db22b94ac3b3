/*
 * Column metadata (nullability, data type and length), all read as strings.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class ValidacaoCamposQueryResult
    {
        public string IsNullable { get; set; }
        public string DataType { get; set; }
        public string CharacterLength { get; set; }
    }
}
