/*
 * Unit tests for shared helpers that run on temp files and in-memory tables only, outside the ERP
 * collection. They cover the INI reader that builds the connection string, the row-to-object
 * mapper for spreadsheet models, the text and document helpers in Generic, and the image check on
 * stored bitmaps.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    public class SharedTests
    {
        [Fact]
        public void ObterStringConexao_LeConfigIniComValoresSimplesEMarcados()
        {
            var caminho = Path.GetTempFileName();
            // "$#" marca um valor deslocado em +23: "jx" é "Sa" e "HIJK" é "1234".
            File.WriteAllText(caminho, "[Outros]\nServidor=errado\n[Banco de Dados]\nServidor = 127.0.0.1,14330\nBanco=ERP\nUsuário=$#jx\nSenha=$#HIJK\n");

            // Only the [Banco de Dados] section is read, so Servidor under [Outros] is ignored,
            // and spaces around "=" are trimmed.
            var conexao = new SqlConnectionStringBuilder(DbConnectionHandler.ObterStringConexao(caminho));

            Assert.Equal("127.0.0.1,14330", conexao.DataSource);
            Assert.Equal("ERP", conexao.InitialCatalog);
            Assert.Equal("Sa", conexao.UserID);
            Assert.Equal("1234", conexao.Password);
            // The generated string turns on MultipleActiveResultSets.
            Assert.True(conexao.MultipleActiveResultSets);
            Assert.True(DbConnectionHandler.ArquivoConfiguracaoValido(caminho));
            Assert.Equal("ERP", DbConnectionHandler.ObterNomeDb(caminho));

            File.WriteAllText(caminho, "[Banco de Dados]\nServidor=x\nBanco=ERP\n");
            // Without Usuário and Senha the file is not valid.
            Assert.False(DbConnectionHandler.ArquivoConfiguracaoValido(caminho));
        }

        [Fact]
        public void CreateItemFromRow_ConverteDatasInteirosTextoECelulasVazias()
        {
            var tabela = new DataTable();
            // Columns match properties without regard to case, so data_emissao fills DATA_EMISSAO,
            // and a column with no property is skipped.
            foreach (var coluna in new[] { "data_emissao", "DATA_VENCIMENTO", "VENCIMENTO_ORIGINAL", "COD_PESSOA_LEGADO", "VALOR_DUPLICATA", "OBSERVACOES", "SEM_PROPRIEDADE" })
                tabela.Columns.Add(coluna, typeof(object));
            tabela.Rows.Add("2024-03-15", "não é data", new DateTime(2024, 1, 2), 123, " 10,50 ", DBNull.Value, "x");

            var item = ConvertDataRowToObject.CreateItemFromRow<ContaReceberExcel>(tabela)[0];

            Assert.Equal(new DateTime(2024, 3, 15), item.DATA_EMISSAO);
            // Text that doesn't parse as a date leaves DateTime.MinValue. A DateTime cell is kept
            // as is, and a nullable date with no column stays null.
            Assert.Equal(DateTime.MinValue, item.DATA_VENCIMENTO);
            Assert.Equal(new DateTime(2024, 1, 2), item.VENCIMENTO_ORIGINAL);
            Assert.Null(item.DATA_PAGAMENTO);
            // The integer becomes text, surrounding spaces are trimmed, and DBNull becomes an
            // empty string.
            Assert.Equal("123", item.COD_PESSOA_LEGADO);
            Assert.Equal("10,50", item.VALOR_DUPLICATA);
            Assert.Equal(string.Empty, item.OBSERVACOES);

            var linhas = new DataTable();
            linhas.Columns.Add("LINHA");
            linhas.Rows.Add("7");
            linhas.Rows.Add("sete");
            var inconsistencias = ConvertDataRowToObject.CreateItemFromRow<InconsistenciaExcel>(linhas);
            // For an int property, "7" becomes 7 and "sete" gives 0 without throwing.
            Assert.Equal(7, inconsistencias[0].LINHA);
            Assert.Equal(0, inconsistencias[1].LINHA);
        }

        [Fact]
        public void Generic_RegrasDasValidacoes()
        {
            Assert.Equal("12345678000190", "12.345.678/0001-90".OnlyNumbers());
            // State names match without regard to accents or case, and an unknown name gives an
            // empty string. A two-letter input comes back unchanged, lower case included.
            Assert.Equal("SP", "São Paulo".EstadoToUF());
            Assert.Equal("PR", "parana".EstadoToUF());
            Assert.Equal("PB", "Paraíba".EstadoToUF());
            Assert.Equal("", "Atlântida".EstadoToUF());
            Assert.Equal("sc", "sc".EstadoToUF());
            Assert.True(Generic.SimNaoToBoolean("sim"));
            Assert.False(Generic.SimNaoToBoolean("Não"));
            Assert.True("042".IsNumeric());
            Assert.False("4a".IsNumeric());
            Assert.False("".IsNumeric());
            // Punctuation is stripped and the digits are left-padded with zeros: 9 digits to 11,
            // 12 digits to 14.
            Assert.Equal("00123456789", Generic.AdjustLengthCgcCpf("123.456.789"));
            Assert.Equal("00123456789012", Generic.AdjustLengthCgcCpf("12.345.678/9012"));
        }

        [Fact]
        public void Imagem_ValidaConversaoDeBitmapSemCabecalho()
        {
            // A bitmap as the ERP stores it: the info header and the pixels, without the file header.
            // Header size 40, width 1, height 1, 1 plane, 24 bits a pixel; then one padded row.
            var bitmap = new byte[44];
            bitmap[0] = 40; bitmap[4] = 1; bitmap[8] = 1; bitmap[12] = 1; bitmap[14] = 24;

            // The header-only bitmap must be accepted as convertible.
            Assert.True(ServiceTools.Imagem.ValidaConversao(bitmap));
            // Marked as EMF, but no metafile follows.
            Assert.False(ServiceTools.Imagem.ValidaConversao(System.Text.Encoding.ASCII.GetBytes(" EMF sem imagem")));
        }
    }
}
