using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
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

        /// <param name="mesmaMigracao">Under the previous run's migration, as when the view is given an existing one.</param>
        public ConversaoResult Converter(Conversao conversao, bool mesmaMigracao = false)
        {
            Directory.CreateDirectory(Pasta);
            var arquivo = Path.Combine(Pasta, "dados.xlsx");
            pacote.SaveAs(new FileInfo(arquivo));

            InfraController.Instancia.LoginUsuario("TESTE", "1234");
            if (!mesmaMigracao)
                NovaMigracao("TESTE-", LegacyType.Excel);

            new ExcelController().OpenDataReader(arquivo);
            var resultado = UctDadosConversao.Converter(LegacyType.Excel, conversao, Progresso(), 1, Pasta, null, false, false, out var logs);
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

        /// <summary>The inconsistency workbook, once the validation's thread has written it.</summary>
        public ExcelPackage Inconsistencias()
        {
            for (int i = 0; i < 100; i++)
            {
                var arquivo = Directory.GetFiles(Pasta, "Planilha_Dados_Inconsistentes_*.xlsx").FirstOrDefault();
                try
                {
                    var planilha = new ExcelPackage(new FileInfo(arquivo));
                    if (planilha.Workbook.Worksheets["INCONSISTENCIAS"].Cells[2, 1].Value != null)
                        return planilha;
                }
                catch (Exception) { }
                Thread.Sleep(100);
            }
            throw new FileNotFoundException("Planilha de inconsistências não gerada em " + Pasta);
        }
    }
}
