/*
 * Checks one spreadsheet cell against the database column it will be written to and returns each
 * problem found as an InconsistenciaExcel entry tagged with line, sheet and column. Column
 * metadata comes from InfraController.Instancia.ValidaCampos. An empty data type there means the
 * table or column was not found, and the method throws instead of returning a list. Foreign-key
 * cells get only a required check and a fixed 200-character limit. Other cells get a required
 * check driven by the schema or the caller, then one type-specific check chosen by the database
 * data type, and any exception leaves with the sheet name prefixed to its message.
 */
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quamevik.ConversorPadrao.Application.Validations
{
    public static class GenericValidations
    {
        /// <summary>
        /// Reads the shared instance on each access, so the class keeps no state of its own.
        /// </summary>
        private static InfraController Controller { get { return InfraController.Instancia; } }

        /// <summary>
        /// Extension on the cell text, though callers may also invoke it as a plain static method;
        /// an empty list means the cell passed. isNullable can only make a cell required when false
        /// and cannot relax a column the schema marks as not nullable. Example: a required
        /// varchar(10) cell with 12 characters yields one length entry, while an empty one yields
        /// one required entry and skips the type checks.
        /// </summary>
        public static List<InconsistenciaExcel> SchemaValidation(this string sprContent, string sprTable, string sprColumn, string dbTable, string dbColumn, int countLine, bool isNullable = true, bool isFK = false)
        {
            try
            {
                var listInconsisExcel = new List<InconsistenciaExcel>();
                string dataType = String.Empty;
                int maxLength = 0;

                // Exceptions thrown from here or from the else branch below surface through the
                // catch at the end of the method.
                var validacaoCampos = Controller.ValidaCampos(dbTable, dbColumn);

                if (!string.IsNullOrEmpty(validacaoCampos.DataType))
                {
                    // Any sheet column whose name contains COD_PESSOA is validated as text
                    // whatever type the schema reports, so such codes are only length-checked.
                    if (sprColumn.Contains("COD_PESSOA"))
                        dataType = "text";
                    else
                        dataType = validacaoCampos.DataType;

                    // Foreign-key cells skip the schema nullability flag and every type check;
                    // only the metadata lookup above still applies.
                    if (isFK)
                    {
                        // Fixed limit; the schema CharacterLength is not consulted on this path.
                        maxLength = 200;
                        // The else-if means a required empty cell reports only the required
                        // message. When isNullable is true, an empty value passes with no entry.
                        if (!isNullable && sprContent.Equals(""))
                        {
                            listInconsisExcel.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = sprColumn,
                                VALIDACAO = "Este campo não pode ser Nulo ou Vazio!"
                            });
                        }
                        else if (sprContent.Length > maxLength)
                        {
                            listInconsisExcel.Add(new InconsistenciaExcel
                            {
                                LINHA = countLine,
                                PLANILHA = sprTable,
                                COLUNA = sprColumn,
                                VALIDACAO = string.Format("O Conteúdo excede o tamanho máximo permitido de {0} caracteres!", maxLength)
                            });
                        }
                    }
                    else
                    {
                        // Either the schema value NO or a caller-supplied false makes the cell
                        // required.
                        if (validacaoCampos.IsNullable.Equals("NO") || !isNullable)
                        {
                            if (sprContent.DefaultString("").Equals(""))
                            {
                                listInconsisExcel.Add(new InconsistenciaExcel
                                {
                                    LINHA = countLine,
                                    PLANILHA = sprTable,
                                    COLUNA = sprColumn,
                                    VALIDACAO = "Este campo não pode ser Nulo ou Vazio!"
                                });
                            }
                        }

                        // Type checks run only on non-empty content, so an empty optional cell
                        // yields nothing and an empty required cell yields just the required
                        // entry.
                        if (sprContent.DefaultString("") != "")
                        {
                            switch (dataType)
                            {
                                case "char":
                                case "nchar":
                                case "ntext":
                                case "nvarchar":
                                case "text":
                                case "varchar":
                                    // A length of zero or less, including an unparsable value
                                    // defaulted to 0, disables the check. Example: with a limit of
                                    // 50, a 51-character cell gives one entry and a 50-character
                                    // cell gives none.
                                    maxLength = validacaoCampos.CharacterLength.DefaultInt(0);
                                    if (sprContent.Length > maxLength && maxLength > 0)
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = string.Format("O Conteúdo excede o tamanho máximo permitido de {0} caracteres!", maxLength)
                                        });
                                    }
                                    break;
                                case "datetime":
                                case "date":
                                    DateTime dataResult;
                                    // TryParse uses the current culture, so the accepted day and
                                    // month order depends on the machine's settings.
                                    if (!DateTime.TryParse(sprContent, out dataResult))
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = "Formato de Data inválido!"
                                        });
                                    }
                                    else
                                    {
                                        // The range is inclusive, so years 1900 and 2100 pass. A
                                        // cell that parses to 1850-03-15 gives only the range
                                        // entry, not the format entry.
                                        if (dataResult.Year < 1900 || dataResult.Year > 2100)
                                        {
                                            listInconsisExcel.Add(new InconsistenciaExcel
                                            {
                                                LINHA = countLine,
                                                PLANILHA = sprTable,
                                                COLUNA = sprColumn,
                                                VALIDACAO = "Informe uma Data entre 1900 e 2100!"
                                            });
                                        }
                                    }
                                    break;
                                case "int":
                                case "numeric":
                                    long longResult;
                                    // Parsed as long, so values beyond the int range still pass
                                    // here; a fractional value such as 12.5 fails.
                                    if (!long.TryParse(sprContent, out longResult))
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = "Tipo de dado inválido, espera-se Número do tipo Inteiro!"
                                        });
                                    }
                                    break;
                                case "decimal":
                                case "float":
                                case "money":
                                    double pointResult;
                                    // Decimal and group separators follow the current culture, and
                                    // no precision or scale limit is checked.
                                    if (!double.TryParse(sprContent, out pointResult))
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = "Tipo de dado inválido, espera-se Número do tipo Real!"
                                        });
                                    }
                                    break;
                                case "real":
                                    double realResult;
                                    if (!double.TryParse(sprContent, out realResult))
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = "Tipo de dado inválido, espera-se Número do tipo Real!"
                                        });
                                    }
                                    break;
                                case "bit":
                                    // Upper-cases with the current culture and accepts only those
                                    // two literal words; true/false, 1/0 or abbreviations each
                                    // produce an entry.
                                    if (sprContent.ToUpper() != "SIM" && sprContent.ToUpper() != "NÃO")
                                    {
                                        listInconsisExcel.Add(new InconsistenciaExcel
                                        {
                                            LINHA = countLine,
                                            PLANILHA = sprTable,
                                            COLUNA = sprColumn,
                                            VALIDACAO = "Dado informado inválido, espera-se SIM ou NÃO!"
                                        });
                                    }
                                    break;
                                default:
                                    // Any data type not listed above, such as bigint or smallint,
                                    // reports an entry for every non-empty cell rather than
                                    // passing.
                                    listInconsisExcel.Add(new InconsistenciaExcel
                                    {
                                        LINHA = countLine,
                                        PLANILHA = sprTable,
                                        COLUNA = sprColumn,
                                        VALIDACAO = "Tipo de Dado: " + dataType + " - Tipo de Dado não tratado no Conversor, favor contatar o Desenvolvedor"
                                    });
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Raised inside the try, so the caller sees this text after the sheet-name
                    // prefix added by the catch below.
                    throw new Exception("A Consulta 'Information_Schema' não retornou dados!\r\nO nome da Tabela: " + dbTable + " e/ou da Coluna: " + dbColumn + " estão incorretos, consulte o Desenvolvedor!");
                }
                return listInconsisExcel;
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the caught exception is not attached as the
                // inner exception.
                throw new Exception("Erro validar dados da Planilha " + sprTable + "!\r\n" + ex.Message);
            }
        }
    }
}
