/*
 * Drives the conversion screen's static helpers end to end against the shared ERP database. Ticked
 * legacy kinds are marked on a Conversao, and an in-memory sheet is converted. The summary lines
 * from Resumo are then stored as a migration log and checked in three places: the history grid,
 * the stored log and the ERP table. A second run with nothing marked shows that the summary keeps
 * only the type line and that no rows reach the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Domain.Dtos.LogsConversao;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Infra.Context;
using Quamevik.ConversorPadrao.Presentation.Modules.Configuracao;
using Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao;
using Xunit;

namespace Quamevik.ConversorPadrao.Tests
{
    /// <summary>The conversion view's sequence: the ticked kinds, the run, and its log in the history.</summary>
    [Collection("ERP")]
    public class DadosConversaoTests
    {
        /// <summary>
        /// A random six-character suffix, new for each test because xUnit builds a new class
        /// instance per test, so queries by LIKE or equality find only the rows this run wrote.
        /// </summary>
        private readonly string cod = Guid.NewGuid().ToString("N").Substring(0, 6);

        [Fact]
        public void Conversao_DoTipoMarcadoGravaResumoNoHistoricoDaMigracao()
        {
            // Keeps only the Excel entry whose text is "SAC Questões". The second test shows that
            // a sheet converted with nothing marked yields no conversions.
            var marcados = UctDadosConversao.DadosLegado[LegacyType.Excel].Where(d => d.Texto == "SAC Questões").ToList();
            var conversao = new Conversao();
            marcados.ForEach(d => d.Marcar(conversao));
            // Both questions end with the suffix, so exactly two SACQuestões rows must match it at
            // the end.
            var planilha = new ConversaoPlanilha().Aba("SAC_QUESTOES",
                new PerguntaSacExcel { ELIMINAR = "NÃO", TIPO_AVALIACAO = "P", ORDEM_PERGUNTA = "7", QUESTAO = "ATENDIMENTO " + cod, SIM_OU_NAO = "SIM", COD_UNIDADE = "1" },
                new PerguntaSacExcel { ELIMINAR = "NÃO", TIPO_AVALIACAO = "P", ORDEM_PERGUNTA = "8", QUESTAO = "PRAZO " + cod, SIM_OU_NAO = "NÃO", COD_UNIDADE = "1" });

            // Resumo gives one line for the type plus one line per marked kind with its converted
            // count, here "SAC Questões: 2 convertido(s)".
            var resumo = UctDadosConversao.Resumo(LegacyType.Excel, marcados, planilha.Converter(conversao), planilha.Logs);
            var migracao = InfraController.IdMigracao.Item2;
            // The ";"-joined form written here is exactly what the stored log must hold; Item2 of
            // IdMigracao is the key both for writing and for finding it back.
            InfraController.Instancia.InsertLogMigracao(migracao, string.Join(";", resumo), conversao.PermiteSobreposicao, "TESTE");

            Assert.Equal(new[] { "Tipo Conversão: Excel", "SAC Questões: 2 convertido(s)" }, resumo);
            var historico = InfraController.Instancia.ObterLogsConversao().Single(l => l.IdMigracao == migracao);
            Assert.Equal("TESTE", historico.Usuario);
            Assert.Equal("Tipo Conversão: Excel;SAC Questões: 2 convertido(s)", historico.Logs);
            // The history view lists it.
            using (var tela = new UctHistorico())
            {
                tela.CarregarDadosFormulario();
                // The grid is found wherever it sits in the layout because Controles walks every
                // nested control. Its rows are LogConversaoDto, cast to read IdMigracao.
                var grade = (GridView)Controles(tela).OfType<GridControl>().Single().MainView;
                Assert.Contains(migracao, Enumerable.Range(0, grade.RowCount).Select(i => ((LogConversaoDto)grade.GetRow(i)).IdMigracao));
            }
            // Confirms that the two questions reached the ERP table, not only the summary.
            Assert.Equal(2, new ServiceContext(ErpFixture.Conexao).ExecuteScalar("SELECT COUNT(*) FROM SACQuestões WHERE Questão LIKE @q", new { q = "%" + cod }));
        }

        /// <summary>
        /// Depth-first listing: each control comes before its own descendants through Prepend, and
        /// a control without children contributes nothing.
        /// </summary>
        private static IEnumerable<Control> Controles(Control pai) => pai.Controls.Cast<Control>().SelectMany(c => Controles(c).Prepend(c));

        [Fact]
        public void Conversao_SemNadaMarcadoNaoGravaNada()
        {
            var planilha = new ConversaoPlanilha().Aba("CADASTRO_PESSOAS",
                new ClienteExcel { COD_PESSOA_LEGADO = "N" + cod, TIPO_CADASTRO = "C", NOME_RAZAO = "Ninguém", ENDERECO_MONITORAMENTO = "Rua A", UF_ENDERECO_MONITORAMENTO = "SC" });

            var resultado = planilha.Converter(new Conversao());

            Assert.Equal(0, resultado.ClientesConverted);
            // An empty Dado array leaves Resumo nothing to count, so only the type line remains.
            Assert.Equal(new[] { "Tipo Conversão: Excel" }, UctDadosConversao.Resumo(LegacyType.Excel, new UctDadosConversao.Dado[0], resultado, planilha.Logs));
            Assert.Equal(0, new ServiceContext(ErpFixture.Conexao).ExecuteScalar("SELECT COUNT(*) FROM Clientes WHERE CodClienteLegado = @c", new { c = "N" + cod }));
        }
    }
}
