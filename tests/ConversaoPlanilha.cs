using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Controllers;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>
    /// A filled workbook run as the conversion view runs it: read with ExcelController, then the
    /// view's sequence (DadosConverterExcel, Validations, ConverterExcel) on the ERP stand-in, as
    /// user TESTE in unit 1 under a new migration (or the previous run's).
    /// </summary>
    public class ConversaoPlanilha
    {
        private readonly ExcelPackage pacote = new ExcelPackage();

        public string Pasta { get; } = Path.Combine(Path.GetTempPath(), "conversao-" + Guid.NewGuid().ToString("N"));

        public LogConversao Logs { get; private set; }

        /// <summary>One sheet: the header row is the model's property names, one row per item.</summary>
        public ConversaoPlanilha Aba<T>(string nome, params T[] linhas)
        {
            var aba = pacote.Workbook.Worksheets.Add(nome);
            var colunas = typeof(T).GetProperties();
            for (int c = 0; c < colunas.Length; c++)
            {
                aba.Cells[1, c + 1].Value = colunas[c].Name;
                // Dates as Excel dates, or they would be read back as numbers.
                if (colunas[c].PropertyType == typeof(DateTime) || colunas[c].PropertyType == typeof(DateTime?))
                    aba.Column(c + 1).Style.Numberformat.Format = "dd/mm/yyyy";
            }
            aba.Cells[2, 1].LoadFromCollection(linhas, false);
            return this;
        }

        /// <summary>Under a new migration, or the last run's one; the inconsistency workbook goes to Pasta unless told otherwise.</summary>
        public ConversaoResult Converter(Conversao conversao, bool mesmaMigracao = false, string pastaInconsistencias = null, string arquivoPlanilha = "dados.xlsx")
        {
            Directory.CreateDirectory(Pasta);
            var arquivo = Path.Combine(Pasta, arquivoPlanilha);
            pacote.SaveAs(new FileInfo(arquivo));

            InfraController.Instancia.LoginUsuario("TESTE", "1234");
            if (!mesmaMigracao)
                NovaMigracao("TESTE-", LegacyType.Excel);

            new ExcelController().OpenDataReader(arquivo);
            var resultado = UctDadosConversao.Converter(LegacyType.Excel, conversao, Progresso(), 1, pastaInconsistencias ?? Pasta, null, false, false, out var logs);
            Logs = logs;
            return resultado;
        }

        /// <summary>What the conversion view sets before a run: a new migration, the legacy type, unit 1.</summary>
        public static void NovaMigracao(string prefixo, LegacyType legado)
        {
            var controller = InfraController.Instancia;
            var migracao = prefixo + Guid.NewGuid().ToString("N").Substring(0, 8);
            controller.InsertMigracao(migracao);
            InfraController.IdMigracao = Tuple.Create(controller.SelectMigracoes().Single(m => m.IdMigracao == migracao).CodInterno, migracao);
            LegacyTypeAccessor.SetLegacyType(legado);
            CodUnidadeAccessor.SetCodUnidade(1);
        }

        /// <summary>Progress that goes nowhere: the view's bars and labels are not there.</summary>
        public static ProgressReport Progresso() => new ProgressReport
        {
            ProgressBarPartial = new Progress<int>(), ProgressBarTotal = new Progress<int>(),
            ProgressBarPartialMaximum = new Progress<int>(), ProgressBarTotalMaximum = new Progress<int>(),
            ProgressLabel1 = new Progress<string>(), ProgressLabel2 = new Progress<string>(), ProgressElapsedTime = new Progress<string>()
        };

        /// <summary>The inconsistency workbook the validation wrote.</summary>
        public ExcelPackage Inconsistencias() =>
            new ExcelPackage(new FileInfo(Directory.GetFiles(Pasta, "Planilha_Dados_Inconsistentes_*.xlsx").Single()));

        /// <summary>The reasons written in the inconsistency workbook: sheet, line, column and text of each.</summary>
        public List<string[]> Motivos()
        {
            using (var planilha = Inconsistencias())
            {
                var motivos = planilha.Workbook.Worksheets["INCONSISTENCIAS"];
                return Enumerable.Range(2, motivos.Dimension.End.Row - 1).Select(l => Enumerable.Range(1, 4).Select(c => motivos.Cells[l, c].Text).ToArray()).ToList();
            }
        }
    }
}
