/*
 * Conversion screen for whichever legacy is connected. CarregarDadosFormulario fills the migration
 * and unit lists, adds the integration list and folder field for the spreadsheet legacy, and
 * creates one check box per DadosLegado entry for that legacy. A Converter click checks the
 * choices, resolves or creates the migration into the static InfraController.IdMigracao and sets
 * the unit accessor. It then runs the static Converter on a worker thread while Progress callbacks
 * update the bars and labels. Resumo turns the result and log into lines that are stored as the
 * migration log and shown to the user; the menus and the button stay disabled during the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Controllers;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Presentation.Forms;
using Quamevik.ConversorPadrao.Presentation.Shared;

namespace Quamevik.ConversorPadrao.Presentation.Modules.DadosConversao
{
    /// <summary>
    /// Conversão do legado conectado (todos os módulos): migração, unidade, dados a converter e a
    /// execução com o progresso; ao fim grava o log da migração e mostra o resultado.
    /// </summary>
    public class UctDadosConversao : UctBaseModule
    {
        /// <summary>Um tipo de dado: o texto da caixa, a marca em Conversao e a contagem no resultado.</summary>
        public sealed class Dado
        {
            /// <summary>
            /// Marcar and Convertidos are kept as delegates, so one list drives the check boxes,
            /// the flags set on Conversao and the counts in the summary.
            /// </summary>
            public Dado(string texto, Action<Conversao> marcar, Func<ConversaoResult, int> convertidos)
            {
                Texto = texto;
                Marcar = marcar;
                Convertidos = convertidos;
            }

            public string Texto { get; }
            public Action<Conversao> Marcar { get; }
            public Func<ConversaoResult, int> Convertidos { get; }
        }

        /// <summary>
        /// These are shared instances reused in several legacy arrays; BtnConverter_Click also adds
        /// PessoasContatos to the summary by reference.
        /// </summary>
        private static readonly Dado Clientes = new Dado("Clientes", c => c.Clientes = true, r => r.ClientesConverted);
        private static readonly Dado Chaves = new Dado("Chaves", c => c.Chaves = true, r => r.ChavesConverted);
        private static readonly Dado Veiculos = new Dado("Veículos", c => c.Veiculos = true, r => r.VeiculosConverted);
        private static readonly Dado Rastreadores = new Dado("Rastreadores", c => c.Rastreadores = true, r => r.RastreadoresConverted);
        private static readonly Dado PessoasContatos = new Dado("Pessoas Contatos", c => c.PessoasContatos = true, r => r.PessoasContatosConverted);

        /// <summary>Os dados que cada legado converte (a planilha, as 13 abas).</summary>
        public static readonly Dictionary<LegacyType, Dado[]> DadosLegado = new Dictionary<LegacyType, Dado[]>
        {
            [LegacyType.Excel] = new[]
            {
                Clientes,
                new Dado("Serviços Mensais", c => c.ServicosMensais = true, r => r.ServicosMensaisConverted),
                Chaves,
                new Dado("Contas a Receber", c => c.ContasReceber = true, r => r.ContasReceberConverted),
                new Dado("Contas a Pagar", c => c.ContasPagar = true, r => r.ContasPagarConverted),
                new Dado("Produtos", c => c.Produtos = true, r => r.ProdutosConverted),
                new Dado("Produtos Instalados", c => c.ProdutosInstalados = true, r => r.ProdutosInstaladosConverted),
                Veiculos,
                new Dado("Chips", c => c.Chip = true, r => r.ChipsGprsConverted),
                Rastreadores,
                PessoasContatos,
                new Dado("SAC Questões", c => c.PerguntasSAC = true, r => r.PerguntasSACConverted),
                new Dado("Serviços Mensais Veículos", c => c.ServicosMensaisVeic = true, r => r.ServicosMensaisVeicConverted),
            },
            [LegacyType.GlobalSearch] = new[] { Clientes, Veiculos, Rastreadores },
            [LegacyType.MoniSoftware] = new[] { Clientes, Chaves },
            [LegacyType.Remoty] = new[] { Clientes, Chaves },
            [LegacyType.SigmaCloud] = new[] { Clientes },
        };

        private readonly FrmPrincipal _frmPrincipal;
        /// <summary>
        /// Read once when the control is built; the whole screen, including which data boxes
        /// appear, follows this value.
        /// </summary>
        private readonly LegacyType _legado = LegacyTypeAccessor.GetLegacyType();
        /// <summary>
        /// Reads the singleton on each use rather than holding a copy.
        /// </summary>
        private InfraController _controller => InfraController.Instancia;
        /// <summary>
        /// Unidades and UnidadesText are used as parallel lists: combo index i shows text i and
        /// stands for code i.
        /// </summary>
        private UnidadeQueryResult _unidades;
        /// <summary>
        /// Set only for the spreadsheet legacy; its element i sits at combo index i + 1, behind the
        /// "Sem integração" entry.
        /// </summary>
        private List<IntegracaoQueryResult> _integracoes;

        private GroupControl grpMigracao;
        private LabelControl lblMigracao;
        private ComboBoxEdit cboxMigracao;
        private LabelControl lblUnidade;
        private ComboBoxEdit cboxUnidade;
        private LabelControl lblIntegracao;
        private ComboBoxEdit cboxIntegracao;
        private LabelControl lblPasta;
        private TextEdit txtPasta;
        private SimpleButton btnPasta;
        private GroupControl grpDados;
        private FlowLayoutPanel pnlDados;
        private CheckEdit chkSobreposicao;
        private CheckEdit chkClienteChave;
        private CheckEdit chkContatos;
        private LabelControl lblProgresso1;
        private ProgressBarControl progressParcial;
        private LabelControl lblProgresso2;
        private ProgressBarControl progressTotal;
        private SimpleButton btnConverter;

        public UctDadosConversao(FrmPrincipal frmPrincipal)
        {
            InitializeComponent();
            _frmPrincipal = frmPrincipal;
        }

        public override void CarregarDadosFormulario()
        {
            BringToFront();
            try
            {
                // Lists the existing migration names; the combo keeps its text editor, so a new
                // name can also be typed.
                cboxMigracao.Properties.Items.AddRange(_controller.SelectMigracoes().Select(m => m.IdMigracao).ToList());

                _unidades = _controller.SelectUnidades(SessaoUsuario.Instancia.Unidades);
                cboxUnidade.Properties.Items.AddRange(_unidades.UnidadesText);
                // IndexOf gives -1 when the session's unit is not in the list, which leaves no
                // selection, and the Converter click then refuses to run.
                cboxUnidade.SelectedIndex = _unidades.Unidades.IndexOf(SessaoUsuario.Instancia.CodUnidade);

                // Planilha: integração (opcional) e pasta do arquivo de inconsistências.
                bool excel = _legado == LegacyType.Excel;
                // One chained assignment shows or hides all five spreadsheet-only controls.
                lblIntegracao.Visible = cboxIntegracao.Visible = lblPasta.Visible = txtPasta.Visible = btnPasta.Visible = excel;
                if (excel)
                {
                    _integracoes = _controller.SelectIntegracoes();
                    cboxIntegracao.Properties.Items.Add("Sem integração");
                    cboxIntegracao.Properties.Items.AddRange(_integracoes.Select(i => i.Apelido).ToList());
                    cboxIntegracao.SelectedIndex = 0;
                }
                // These two boxes share one position in the layout, and no legacy shows both.
                chkClienteChave.Visible = _legado == LegacyType.SigmaCloud;
                chkContatos.Visible = _legado == LegacyType.MoniSoftware;

                // Each box keeps its Dado in Tag for the Converter click. A legacy missing from
                // DadosLegado throws KeyNotFoundException, which the catch shows.
                foreach (var dado in DadosLegado[_legado])
                    pnlDados.Controls.Add(new CheckEdit { Text = dado.Texto, Tag = dado, Width = 170 });
            }
            catch (Exception ex)
            {
                Alert.ErrorOK(ex.Message);
            }
        }

        private void BtnPasta_Click(object sender, EventArgs e)
        {
            using (var dialogo = new FolderBrowserDialog())
            {
                if (dialogo.ShowDialog() == DialogResult.OK)
                    txtPasta.Text = dialogo.SelectedPath;
            }
        }

        private async void BtnConverter_Click(object sender, EventArgs e)
        {
            var conversao = new Conversao { PermiteSobreposicao = chkSobreposicao.Checked };
            // Boxes are read in panel order, which is DadosLegado order, so the summary lists the
            // data in that order.
            var selecionados = pnlDados.Controls.OfType<CheckEdit>().Where(c => c.Checked).Select(c => (Dado)c.Tag).ToList();
            // Flags are set before the empty check; when nothing is picked, this Conversao is
            // simply dropped.
            selecionados.ForEach(d => d.Marcar(conversao));

            if (selecionados.Count == 0)
            {
                Alert.WarningOK("Selecione os dados a converter!");
                return;
            }
            if (cboxUnidade.SelectedIndex < 0)
            {
                Alert.WarningOK("Selecione a unidade!");
                return;
            }
            if (_legado == LegacyType.Excel && string.IsNullOrWhiteSpace(txtPasta.Text))
            {
                Alert.WarningOK("Selecione a pasta da planilha de inconsistências!");
                return;
            }

            try
            {
                // This call may insert a new migration row. An empty name stops here, and the
                // finally block still runs.
                if (!DefinirMigracao(cboxMigracao.Text.Trim()))
                    return;

                // Unit code taken from the parallel list and published through the accessor before
                // the worker starts.
                long unidade = _unidades.Unidades[cboxUnidade.SelectedIndex];
                CodUnidadeAccessor.SetCodUnidade(unidade);
                // Index shift for the "Sem integração" entry: index 0 gives null, and index 2
                // gives _integracoes[1].
                var integracao = cboxIntegracao.SelectedIndex > 0 ? _integracoes[cboxIntegracao.SelectedIndex - 1] : null;
                string pasta = txtPasta.Text.Trim();
                // Control values are copied to locals here because the worker thread must not read
                // controls.
                bool clienteChave = chkClienteChave.Checked, contatos = chkContatos.Checked;
                // Each Progress is created on the UI thread, so its handler runs there even when
                // the worker reports.
                var report = new ProgressReport
                {
                    ProgressBarPartial = new Progress<int>(v => progressParcial.Position = v),
                    ProgressBarTotal = new Progress<int>(v => progressTotal.Position = v),
                    ProgressBarPartialMaximum = new Progress<int>(v => progressParcial.Properties.Maximum = v),
                    ProgressBarTotalMaximum = new Progress<int>(v => progressTotal.Properties.Maximum = v),
                    ProgressLabel1 = new Progress<string>(v => lblProgresso1.Text = v),
                    ProgressLabel2 = new Progress<string>(v => lblProgresso2.Text = v),
                };

                Functions.ConvertionStarted();
                _frmPrincipal.HabilitarMenus(false);
                btnConverter.Enabled = false;

                LogConversao log = null;
                // log is assigned on the worker through the captured local and read after the
                // await, which resumes on the UI thread.
                var resultado = await Task.Run(() => Converter(_legado, conversao, report, unidade, pasta, integracao, clienteChave, contatos, out log));

                // "Buscar contatos" is a Moni option whose count is not among Moni's boxes, so its
                // summary line is added here.
                if (contatos)
                    selecionados.Add(PessoasContatos);
                var resumo = Resumo(_legado, selecionados, resultado, log);
                // Stored under the migration name (Item2) with the lines joined by ';'; the same
                // lines are then shown joined by line breaks.
                _controller.InsertLogMigracao(InfraController.IdMigracao.Item2, string.Join(";", resumo), conversao.PermiteSobreposicao, SessaoUsuario.Instancia.Usuario);
                Alert.InformationOK(string.Join("\r\n", resumo));
            }
            catch (Exception ex)
            {
                Alert.ErrorOK("Erro na conversão!\r\n" + ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return after DefinirMigracao.
                Functions.ConvertionClosed();
                _frmPrincipal.HabilitarMenus(true);
                btnConverter.Enabled = true;
            }
        }

        /// <summary>
        /// Usa a migração existente com esse nome, ou cria uma nova; o nome vazio é recusado.
        /// </summary>
        private bool DefinirMigracao(string nome)
        {
            // The caller passes trimmed text, so a name made only of spaces also lands here.
            if (nome == string.Empty)
            {
                Alert.WarningOK("Informe a migração: escolha uma existente ou digite um nome novo!");
                return false;
            }

            // Exact match on IdMigracao against the typed or chosen name.
            var migracao = _controller.SelectMigracoes().FirstOrDefault(m => m.IdMigracao == nome);
            if (migracao == null)
            {
                _controller.InsertMigracao(nome);
                // Read back to get the CodInterno of the new row; First throws if the insert left
                // no matching entry.
                migracao = _controller.SelectMigracoes().First(m => m.IdMigracao == nome);
            }
            // Static state read later: Item1 by the spreadsheet conversion and Item2 by the
            // migration log.
            InfraController.IdMigracao = Tuple.Create(migracao.CodInterno, migracao.IdMigracao);
            return true;
        }

        /// <summary>
        /// A sequência do ConversaoController para o legado: Dados…, (planilha: Validations) e Converter….
        /// </summary>
        public static ConversaoResult Converter(LegacyType legado, Conversao conversao, ProgressReport report, long unidade,
            string pasta, IntegracaoQueryResult integracao, bool clienteChave, bool buscaContatos, out LogConversao log)
        {
            // A fresh controller for each run, reporting progress through report.
            var controller = new ConversaoController(report);
            var resultado = new ConversaoResult();
            switch (legado)
            {
                case LegacyType.Excel:
                    // The folder is set before any Excel step uses the controller.
                    controller.SetFolder(pasta);
                    log = controller.DadosConverterExcel(conversao, resultado);
                    // Validations returns the log that ConverterExcel then receives, replacing the
                    // one from the data step.
                    log = controller.Validations(conversao, log, conversao.PermiteSobreposicao, unidade);
                    return controller.ConverterExcel(conversao, log, resultado, unidade, InfraController.IdMigracao.Item1, integracao);
                case LegacyType.GlobalSearch:
                    log = controller.DadosConverterGlobalSearch(resultado, conversao);
                    return controller.ConverterGlobalSearch(conversao, log, resultado, unidade);
                case LegacyType.MoniSoftware:
                    log = controller.DadosConverterMoni(conversao, resultado, MoniAccessor.EmpresaMoni, buscaContatos);
                    return controller.ConverterMoni(conversao, log, resultado, unidade);
                case LegacyType.Remoty:
                    log = controller.DadosConverterRemoty(conversao, resultado);
                    return controller.ConverterRemoty(conversao, log, resultado, unidade);
                case LegacyType.SigmaCloud:
                    log = controller.DadosConverterSigmaCloud(conversao, resultado, SigmaCloudAccessor.GetEmpresaSigmaCloud());
                    // ConverterSigmaCloud takes no Conversao; the check box choice reaches it only
                    // through clienteChave.
                    return controller.ConverterSigmaCloud(log, clienteChave, SigmaCloudAccessor.GetEmpresaSigmaCloud(), resultado, unidade);
                default:
                    // Any legacy without a case fails here; the caller's catch shows the message.
                    throw new Exception("Conversão selecionada não está integrada.");
            }
        }

        /// <summary>
        /// As linhas do log da migração: o tipo, a quantidade convertida de cada dado escolhido,
        /// as inconsistências e o log do legado.
        /// </summary>
        public static List<string> Resumo(LegacyType legado, IEnumerable<Dado> dados, ConversaoResult resultado, LogConversao log)
        {
            // Example: GlobalSearch with Clientes and Veículos, counts 10 and 4, 2 inconsistencies
            // and log text " fim " gives "Tipo Conversão: GlobalSearch", "Clientes: 10
            // convertido(s)", "Veículos: 4 convertido(s)", "Inconsistências: 2" and "fim".
            var linhas = new List<string> { "Tipo Conversão: " + legado };
            linhas.AddRange(dados.Select(d => $"{d.Texto}: {d.Convertidos(resultado)} convertido(s)"));
            // A null log skips both optional lines: the lifted comparison is false, and
            // IsNullOrWhiteSpace(null) is true.
            if (log?.CountInconsistencias > 0)
                linhas.Add($"Inconsistências: {log.CountInconsistencias}");
            if (!string.IsNullOrWhiteSpace(log?.Log))
                linhas.Add(log.Log.Trim());
            return linhas;
        }

        /// <summary>
        /// Builds the fixed layout only; the data boxes in pnlDados are added at run time by
        /// CarregarDadosFormulario.
        /// </summary>
        private void InitializeComponent()
        {
            grpMigracao = new GroupControl();
            lblMigracao = new LabelControl();
            cboxMigracao = new ComboBoxEdit();
            lblUnidade = new LabelControl();
            cboxUnidade = new ComboBoxEdit();
            lblIntegracao = new LabelControl();
            cboxIntegracao = new ComboBoxEdit();
            lblPasta = new LabelControl();
            txtPasta = new TextEdit();
            btnPasta = new SimpleButton();
            grpDados = new GroupControl();
            pnlDados = new FlowLayoutPanel();
            chkSobreposicao = new CheckEdit();
            chkClienteChave = new CheckEdit();
            chkContatos = new CheckEdit();
            lblProgresso1 = new LabelControl();
            progressParcial = new ProgressBarControl();
            lblProgresso2 = new LabelControl();
            progressTotal = new ProgressBarControl();
            btnConverter = new SimpleButton();
            grpMigracao.SuspendLayout();
            grpDados.SuspendLayout();
            SuspendLayout();
            // 
            // grpMigracao
            // 
            grpMigracao.Controls.Add(lblMigracao);
            grpMigracao.Controls.Add(cboxMigracao);
            grpMigracao.Controls.Add(lblUnidade);
            grpMigracao.Controls.Add(cboxUnidade);
            grpMigracao.Controls.Add(lblIntegracao);
            grpMigracao.Controls.Add(cboxIntegracao);
            grpMigracao.Controls.Add(lblPasta);
            grpMigracao.Controls.Add(txtPasta);
            grpMigracao.Controls.Add(btnPasta);
            grpMigracao.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            grpMigracao.Location = new System.Drawing.Point(5, 0);
            grpMigracao.Name = "grpMigracao";
            grpMigracao.Size = new System.Drawing.Size(548, 125);
            grpMigracao.Text = "Migração";
            // 
            // lblMigracao, cboxMigracao (existente ou nome novo)
            // 
            lblMigracao.Location = new System.Drawing.Point(10, 25);
            lblMigracao.Name = "lblMigracao";
            lblMigracao.Text = "Migração (existente ou nova)";
            cboxMigracao.Location = new System.Drawing.Point(10, 43);
            cboxMigracao.Name = "cboxMigracao";
            cboxMigracao.Size = new System.Drawing.Size(255, 20);
            cboxMigracao.TabIndex = 0;
            // 
            // lblUnidade, cboxUnidade
            // 
            lblUnidade.Location = new System.Drawing.Point(280, 25);
            lblUnidade.Name = "lblUnidade";
            lblUnidade.Text = "Unidade";
            cboxUnidade.Location = new System.Drawing.Point(280, 43);
            cboxUnidade.Name = "cboxUnidade";
            cboxUnidade.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboxUnidade.Size = new System.Drawing.Size(255, 20);
            cboxUnidade.TabIndex = 1;
            // 
            // lblIntegracao, cboxIntegracao
            // 
            lblIntegracao.Location = new System.Drawing.Point(10, 73);
            lblIntegracao.Name = "lblIntegracao";
            lblIntegracao.Text = "Integração";
            cboxIntegracao.Location = new System.Drawing.Point(10, 91);
            cboxIntegracao.Name = "cboxIntegracao";
            cboxIntegracao.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboxIntegracao.Size = new System.Drawing.Size(255, 20);
            cboxIntegracao.TabIndex = 2;
            // 
            // lblPasta, txtPasta, btnPasta
            // 
            lblPasta.Location = new System.Drawing.Point(280, 73);
            lblPasta.Name = "lblPasta";
            lblPasta.Text = "Pasta da planilha de inconsistências";
            txtPasta.Location = new System.Drawing.Point(280, 91);
            txtPasta.Name = "txtPasta";
            txtPasta.Size = new System.Drawing.Size(220, 20);
            txtPasta.TabIndex = 3;
            btnPasta.Location = new System.Drawing.Point(505, 89);
            btnPasta.Name = "btnPasta";
            btnPasta.Size = new System.Drawing.Size(30, 23);
            btnPasta.TabIndex = 4;
            btnPasta.Text = "...";
            btnPasta.Click += new EventHandler(BtnPasta_Click);
            // 
            // grpDados
            // 
            grpDados.Controls.Add(pnlDados);
            grpDados.Controls.Add(chkSobreposicao);
            grpDados.Controls.Add(chkClienteChave);
            grpDados.Controls.Add(chkContatos);
            grpDados.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            grpDados.Location = new System.Drawing.Point(5, 130);
            grpDados.Name = "grpDados";
            grpDados.Size = new System.Drawing.Size(548, 205);
            grpDados.Text = "Dados a converter";
            // 
            // pnlDados (uma caixa por dado do legado)
            // 
            pnlDados.Location = new System.Drawing.Point(10, 22);
            pnlDados.Name = "pnlDados";
            pnlDados.Size = new System.Drawing.Size(528, 140);
            // 
            // chkSobreposicao, chkClienteChave (Sigma Cloud), chkContatos (Moni)
            // 
            chkSobreposicao.Location = new System.Drawing.Point(10, 170);
            chkSobreposicao.Name = "chkSobreposicao";
            chkSobreposicao.Size = new System.Drawing.Size(170, 24);
            chkSobreposicao.Text = "Permitir sobreposição";
            chkClienteChave.Location = new System.Drawing.Point(185, 170);
            chkClienteChave.Name = "chkClienteChave";
            chkClienteChave.Size = new System.Drawing.Size(170, 24);
            chkClienteChave.Text = "Um cliente por chave";
            chkContatos.Location = new System.Drawing.Point(185, 170);
            chkContatos.Name = "chkContatos";
            chkContatos.Size = new System.Drawing.Size(170, 24);
            chkContatos.Text = "Buscar contatos";
            // 
            // lblProgresso1, progressParcial, lblProgresso2, progressTotal
            // 
            lblProgresso1.Location = new System.Drawing.Point(10, 345);
            lblProgresso1.Name = "lblProgresso1";
            progressParcial.Location = new System.Drawing.Point(10, 363);
            progressParcial.Name = "progressParcial";
            progressParcial.Size = new System.Drawing.Size(538, 18);
            lblProgresso2.Location = new System.Drawing.Point(10, 390);
            lblProgresso2.Name = "lblProgresso2";
            progressTotal.Location = new System.Drawing.Point(10, 408);
            progressTotal.Name = "progressTotal";
            progressTotal.Size = new System.Drawing.Size(538, 18);
            // 
            // btnConverter
            // 
            btnConverter.Location = new System.Drawing.Point(458, 440);
            btnConverter.Name = "btnConverter";
            btnConverter.Size = new System.Drawing.Size(90, 26);
            btnConverter.TabIndex = 5;
            btnConverter.Text = "Converter";
            btnConverter.Click += new EventHandler(BtnConverter_Click);
            // 
            // UctDadosConversao
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpMigracao);
            Controls.Add(grpDados);
            Controls.Add(lblProgresso1);
            Controls.Add(progressParcial);
            Controls.Add(lblProgresso2);
            Controls.Add(progressTotal);
            Controls.Add(btnConverter);
            Name = "UctDadosConversao";
            Size = new System.Drawing.Size(558, 552);
            grpMigracao.ResumeLayout(false);
            grpDados.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
