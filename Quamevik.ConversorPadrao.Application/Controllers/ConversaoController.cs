/*
 * Moves migration data from a source into the system in three steps that share this class's
 * fields: a read step, a validation step for the spreadsheet, and a conversion step. For the
 * spreadsheet, DadosConverterExcel stores each selected sheet's DataTable in dadosValidar.
 * Validations then splits the rows into dadosConverter and dadosInconsistentes and writes the
 * rejected rows to a workbook built from an embedded template, and ConverterExcel hands each
 * accepted record to its per-entity converter class. For the API-backed sources, each
 * DadosConverter… method fills a list field that the matching Converter… method then walks. The
 * read methods set startProgress and conversionUser, which later steps use for timing and as the
 * user label, and progress and status text go out through the ProgressReport given to the
 * constructor. SetFolder has to be called before Validations, because the inconsistency workbook
 * is created in that folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Quamevik.ConversorPadrao.Application.Accessors;
using Quamevik.ConversorPadrao.Application.Conversoes;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Properties;
using Quamevik.ConversorPadrao.Application.Readings;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Application.Validations;
using Quamevik.ConversorPadrao.Application.WsClienteTelvoTra;
using Quamevik.ConversorPadrao.Application.WsRastreadorTelvoTra;
using Quamevik.ConversorPadrao.Application.WsVeiculoTelvoTra;
using Quamevik.ConversorPadrao.Domain.Data.Management;
using Quamevik.ConversorPadrao.Domain.Dtos.Generic;
using Quamevik.ConversorPadrao.Domain.Enumerators;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Models;
using Quamevik.ConversorPadrao.Domain.Models.Excel;
using Quamevik.ConversorPadrao.Shared;
using OfficeOpenXml;

namespace Quamevik.ConversorPadrao.Application.Controllers
{
    /// <summary>
    /// Keeps all run state in instance fields, so the read, validate and convert calls of one run
    /// must go to the same instance. A list field keeps its last contents until its read method
    /// fills it again.
    /// </summary>
    public class ConversaoController
    {
        /// <summary>
        /// Records read by DadosConverterGlobalSearch and walked by ConverterGlobalSearch. The
        /// lists start empty, so a group whose read was skipped converts nothing unless an earlier
        /// read on this instance filled it.
        /// </summary>
        private List<Cliente> clientsGlobalSearch = new List<Cliente>();
        private List<Veiculo> vehiclesGlobalSearch = new List<Veiculo>();
        private List<Rastreador> trackersGlobalSearch = new List<Rastreador>();

        /// <summary>
        /// Clients and accounts read by DadosConverterSigmaCloud. ConverterSigmaCloud pairs them
        /// through the account's clientId, so an account whose clientId matches no client in
        /// clientsSigmaCloud is never passed to a converter.
        /// </summary>
        private List<ClientSigma> clientsSigmaCloud = new List<ClientSigma>();
        private List<AccountSigma> accountsSigmaCloud = new List<AccountSigma>();

        /// <summary>
        /// Clients read by DadosConverterMoni and converted one by one by ConverterMoni, which also
        /// counts their Contatos.
        /// </summary>
        private List<ClienteMoni> clientesMoni = new List<ClienteMoni>();

        /// <summary>
        /// Users and equipment read by DadosConverterRemoty. ConverterRemoty attaches to each user
        /// the equipment rows with the same idUser and a non-empty nmAccount.
        /// </summary>
        private List<RemotyUser> remotyUsers = new List<RemotyUser>();
        private List<RemotyEquipment> remotyEquipments = new List<RemotyEquipment>();

        /// <summary>
        /// Raw sheet tables per entity, created by DadosConverterExcel and read row by row in
        /// Validations. It is null until DadosConverterExcel runs, so Validations depends on that
        /// call coming first.
        /// </summary>
        private DadosValidar dadosValidar;
        /// <summary>
        /// Rows that failed validation, per entity, plus the accumulated InconsistenciaExcel
        /// messages. Validations replaces it on every call, and Execute writes it to the
        /// inconsistency workbook.
        /// </summary>
        private DadosExcel dadosInconsistentes;
        /// <summary>
        /// Rows that passed validation. Validations rebuilds it on every call, ConverterExcel
        /// converts from it, and BeginTotalProgress called with no argument takes its total from
        /// it.
        /// </summary>
        private DadosExcel dadosConverter;
        /// <summary>
        /// Label passed to the converters and to AdjustMask. Each DadosConverter… method sets its
        /// own, so a Converter… call uses the label of whichever read method ran last on this
        /// instance.
        /// </summary>
        private string conversionUser;
        /// <summary>
        /// Resolved on every access, so each use goes through whatever InfraController.Instancia
        /// returns at that moment.
        /// </summary>
        private InfraController Controller => InfraController.Instancia;
        private long codUnidade;
        private ProgressReport report;
        private TimeSpan elapsedTime;
        /// <summary>
        /// Baseline for elapsedTime. The read methods set it, so the measured time spans the read,
        /// validation and conversion of a run.
        /// </summary>
        private DateTime startProgress;
        private string logs;
        /// <summary>
        /// Output folder for the inconsistency workbook, given by SetFolder. CriarArquivo strips
        /// trailing separators from this field in place, so later reads see the trimmed value.
        /// </summary>
        private string _caminhoPlanilha;

        /// <summary>
        /// Reads the unit code once, when the controller is built. The per-run methods take their
        /// unit as a parameter.
        /// </summary>
        public ConversaoController(ProgressReport report)
        {
            this.report = report;
            codUnidade = CodUnidadeAccessor.GetCodUnidade();
        }

        /// <summary>
        /// Must be called before Validations, because Validations ends with Execute, which creates
        /// the workbook under this folder. With no folder set, CriarArquivo fails on the null path
        /// and the error surfaces with Source "CriarArquivo".
        /// </summary>
        public void SetFolder(string value)
        {
            _caminhoPlanilha = value;
        }

        #region Progress Bar Functions

        /// <summary>
        /// Atualiza a Progress Bar
        /// </summary>
        /// <param name="valuePartial">Progress Bar Parcial</param>
        /// <param name="valueTotal">Progress Bar Total</param>
        private void UpdateProgress(int valuePartial, int valueTotal)
        {
            // Both bars move on every call. The elapsed time is measured from startProgress; for
            // example, a call made 5.5 seconds after the read step began stores 5.5 seconds.
            report.ProgressBarPartial.Report(valuePartial);
            report.ProgressBarTotal.Report(valueTotal);
            elapsedTime = TimeSpan.FromSeconds(DateTime.Now.Subtract(startProgress).TotalSeconds);
        }

        /// <summary>
        /// Reseta a Progress Bar e atualiza os labels
        /// </summary>
        /// <param name="lb1Text">Label 1</param>
        /// <param name="maxValue">Valor máximo da Progress Bar Parcial</param>
        private void BeginPartialProgress(string lb1Text, int maxValue)
        {
            // Starts a new group: the partial bar takes the group's row count as its maximum and
            // restarts at 0. Label 1 names the group, and label 2 is blanked so the previous
            // group's last line text does not stay on screen.
            report.ProgressBarPartialMaximum.Report(maxValue);
            report.ProgressBarPartial.Report(0);

            report.ProgressLabel1.Report(lb1Text);
            report.ProgressLabel2.Report("");
        }

        /// <summary>
        /// Inicia o valor máximo da Progress Bar Total
        /// </summary>
        /// <param name="quantidade">Valor máximo da Progress Bar Total (nulo caso não haja valor)</param>
        private void BeginTotalProgress(int? quantidade = null)
        {
            // With no argument, the total comes from dadosConverter.ObterQuantidadeDados(), so
            // that form needs Validations to have filled dadosConverter. ConverterSigmaCloud,
            // ConverterMoni and ConverterRemoty pass their own count and do not touch
            // dadosConverter.
            if (quantidade == null)
            {
                report.ProgressBarTotalMaximum.Report(dadosConverter.ObterQuantidadeDados());
            }
            else
            {
                report.ProgressBarTotalMaximum.Report(quantidade.Value);
            }

            report.ProgressBarTotal.Report(0);
        }

        /// <summary>
        /// Atualiza o texto do Label 1 no formulário principal
        /// </summary>
        /// <param name="content">Texto do Label 1</param>
        private void Label1Report(string content)
        {
            report.ProgressLabel1.Report(content);
        }

        /// <summary>
        /// Atualiza o texto do Label 2 no formulário principal
        /// </summary>
        /// <param name="content">Texto do Label 2</param>
        private void Label2Report(string content)
        {
            report.ProgressLabel2.Report(content);
        }
        #endregion

        #region Funções Planilhas

        #region Expurgo Inconsistências

        /// <summary>
        /// Escreve novos arquivos de inconsistências caso encontre inconsistências de dados na validação
        /// </summary>
        private void Execute()
        {
            // Tenant part of the file name. For a non-manual migration it is the text of
            // IdMigracao.Item2 before its first '-': "abc-01" gives "abc", and a value with no '-'
            // is used whole. A manual migration uses "Service".
            string nomeTenant = InfraController.IdMigracao.Item1 != (int)EnumMigracoes.Manual ? InfraController.IdMigracao.Item2.Split('-')[0] : "Service";

            // The HH format is the 24-hour clock, so runs at the same time in the morning and in
            // the evening get different names; "sss" gives the seconds in two digits.
            string nomeArquivo = $"Planilha_Dados_Inconsistentes_{nomeTenant}_{DateTime.Now:ddMMyyyy_HHmmsss}.xlsx";

            // The template's bytes become a new file in the output folder, opened as an
            // ExcelPackage whose row-1 headers PreencherPlanilha reads to find date columns.
            var planilhaInconsistencia = AbrirArquivoTemplate(Resources.PlanilhaPadraoInconsistencias, nomeArquivo);

            var pacotePlanilha = planilhaInconsistencia.Item1;

            // Any non-empty list sets this to true, because every enum value passed below is
            // handled by ExpurgarInconsistencias and returns true. It stays false when no row
            // failed validation.
            var arquivoGerado = false;

            // Each list goes to its own sheet, and sheets are looked up by name, so the order of
            // these checks does not change the result.
            if (dadosInconsistentes.Chaves.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Chaves, pacotePlanilha);
            }
            if (dadosInconsistentes.ChipsGPRS.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Chips, pacotePlanilha);
            }
            if (dadosInconsistentes.ContasPagar.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.ContasPagar, pacotePlanilha);
            }
            if (dadosInconsistentes.ContasReceber.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.ContasReceber, pacotePlanilha);
            }
            if (dadosInconsistentes.PessoasContatos.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Contatos, pacotePlanilha);
            }
            if (dadosInconsistentes.Clientes.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Clientes, pacotePlanilha);
            }
            if (dadosInconsistentes.Produtos.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Produtos, pacotePlanilha);
            }
            if (dadosInconsistentes.ProdutosInstalados.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.ProdutosInstalados, pacotePlanilha);
            }
            if (dadosInconsistentes.Rastreadores.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Rastreadores, pacotePlanilha);
            }
            if (dadosInconsistentes.SACQuestoes.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.SacQuestoes, pacotePlanilha);
            }
            if (dadosInconsistentes.ServicosMensais.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.ServicosMensais, pacotePlanilha);
            }
            if (dadosInconsistentes.VeiculosGR.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Veiculos, pacotePlanilha);
            }
            if (dadosInconsistentes.Inconsistencias.Count > 0)
            {
                arquivoGerado = ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum.Inconsistencias, pacotePlanilha);
            }

            // The package is written from memory to its path only when some sheet was filled.
            // Otherwise the template copy on disk is deleted, so a run with no inconsistencies
            // leaves no file behind.
            if (arquivoGerado)
            {
                File.WriteAllBytes(planilhaInconsistencia.Item2, pacotePlanilha.GetAsByteArray());
            }
            else
            {
                File.Delete(planilhaInconsistencia.Item2);
            }

            // Released after the bytes are saved or the file is deleted.
            pacotePlanilha.Dispose();
        }

        /// <summary>
        /// Preenche a planilha de inconsistências correspondente aos dados inconsistentes
        /// </summary>
        /// <param name="planilha">planilha</param>
        /// <param name="planilhas">pacote do arquivo de inconsistências</param>
        private bool ExpurgarInconsistencias(Domain.Enums.PlanilhaEnum planilha, ExcelPackage planilhas)
        {
            // Maps the enum value to its sheet name and its list in dadosInconsistentes, then
            // fills that sheet. A value not listed in the switch leaves the workbook unchanged and
            // returns false.
            var nomePlanilha = "";
            bool arquivoGerado = false;

            switch (planilha)
            {
                case Domain.Enums.PlanilhaEnum.Chaves:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Chaves);
                    // The sheet is looked up under the name from ObterNomePlanilha, so the
                    // template must contain a sheet under that name; otherwise PreencherPlanilha
                    // has no sheet to read and fails.
                    PreencherPlanilha(dadosInconsistentes.Chaves, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Chips:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Chips);
                    PreencherPlanilha(dadosInconsistentes.ChipsGPRS, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.ContasPagar:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.ContasPagar);
                    PreencherPlanilha(dadosInconsistentes.ContasPagar, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.ContasReceber:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.ContasReceber);
                    PreencherPlanilha(dadosInconsistentes.ContasReceber, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Contatos:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Contatos);
                    PreencherPlanilha(dadosInconsistentes.PessoasContatos, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Clientes:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Clientes);
                    PreencherPlanilha(dadosInconsistentes.Clientes, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Produtos:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Produtos);
                    PreencherPlanilha(dadosInconsistentes.Produtos, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.ProdutosInstalados:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.ProdutosInstalados);
                    PreencherPlanilha(dadosInconsistentes.ProdutosInstalados, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Rastreadores:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Rastreadores);
                    PreencherPlanilha(dadosInconsistentes.Rastreadores, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.SacQuestoes:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.SacQuestoes);
                    PreencherPlanilha(dadosInconsistentes.SACQuestoes, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.ServicosMensais:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.ServicosMensais);
                    PreencherPlanilha(dadosInconsistentes.ServicosMensais, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Veiculos:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Veiculos);
                    PreencherPlanilha(dadosInconsistentes.VeiculosGR, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
                case Domain.Enums.PlanilhaEnum.Inconsistencias:
                    nomePlanilha = ObterNomePlanilha(Domain.Enums.PlanilhaEnum.Inconsistencias);
                    PreencherPlanilha(dadosInconsistentes.Inconsistencias, planilhas.Workbook.Worksheets[nomePlanilha]);
                    arquivoGerado = true;
                    break;
            }
            return arquivoGerado;
        }

        /// <summary>
        /// Writes the records of T into the sheet under the template's header row, one public
        /// property per column, and then formats the date columns it finds by their headers. Errors
        /// are rethrown with Source "PreencherPlanilha" so the caller can tell which step failed.
        /// </summary>
        private void PreencherPlanilha<T>(List<T> dados, ExcelWorksheet planilha)
        {
            try
            {
                // An empty list leaves the sheet as the template had it. Execute reaches this only
                // with non-empty lists, so the check covers direct calls.
                if (dados.Count <= 0) return;

                // Number of columns scanned for date headers, equal to the count of T's public
                // properties; a record type with 12 properties scans columns 1 to 12.
                int columnsCount = typeof(T).GetProperties().Length;

                int lineIndex = BuscarIndexInicialLinha(planilha);

                // LoadFromCollection is called without printing headers and starts at row 2,
                // column 1, so the template's row 1 stays as the header and the first record lands
                // in row 2.
                planilha.Cells[2, 1, dados.Count, columnsCount].LoadFromCollection(dados);

                // Column i runs from 1 to columnsCount, so every property column is checked.
                for (int i = 1; i <= columnsCount; i++)
                {
                    // A column counts as a date column when its upper-cased row-1 header starts
                    // with "DATA" or is exactly "VENCIMENTO_ORIGINAL". "Data_Emissao" matches and
                    // "VALOR" does not; an empty header cell is read as empty text and skipped.
                    if (!((planilha.Cells[1, i].Value ?? string.Empty).ToString().ToUpper().StartsWith("DATA") ||
                          (planilha.Cells[1, i].Value ?? string.Empty).ToString().ToUpper().Equals("VENCIMENTO_ORIGINAL"))) continue;

                    // The whole column, header cell included, gets the yyyy-mm-dd display format
                    // and is then resized to fit its contents.
                    planilha.Column(i).Style.Numberformat.Format = "yyyy-mm-dd";
                    planilha.Column(i).AutoFit();
                }

                lineIndex++;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException and its message is reused, so
                // only Source tells the wrapping layers apart.
                throw new Exception(ex.Message, ex) { Source = "PreencherPlanilha" };
            }
        }

        /// <summary>
        /// Creates the output file and copies the template bytes into it, then returns the opened
        /// package with its path. The caller owns the package and must dispose it, as Execute does.
        /// </summary>
        private Tuple<ExcelPackage, string> AbrirArquivoTemplate(byte[] template, string nomeArquivo)
        {
            // CriarArquivo checks the folder and creates the file before any template byte is
            // written, so folder and access errors are raised there with their own Source.
            string caminhoPlanilha = CriarArquivo(nomeArquivo);

            try
            {
                FileInfo fileInfo = new FileInfo(caminhoPlanilha);

                // Create truncates the zero-length file CriarArquivo left, and the using block
                // closes this stream before ExcelPackage opens the same file.
                using (FileStream f = fileInfo.Create())
                {
                    f.Write(template, 0, template.Length);
                }

                // Changes to the package stay in memory. Execute saves them through GetAsByteArray
                // and File.WriteAllBytes.
                return Tuple.Create(new ExcelPackage(fileInfo), caminhoPlanilha);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = "AbrirArquivoTemplate" };
            }
        }

        /// <summary>
        /// Builds the full path of the output file and creates it empty, so a missing folder or a
        /// refused write fails here, before any workbook work starts. Errors are rethrown with
        /// Source "CriarArquivo".
        /// </summary>
        private string CriarArquivo(string nomeArquivo)
        {
            try
            {
                // Trailing slashes and backslashes are removed from the field itself, so
                // "D:\saida\\" becomes "D:\saida" and the joined path below has a single
                // separator.
                while (_caminhoPlanilha.EndsWith("/") || _caminhoPlanilha.EndsWith("\\"))
                {
                    _caminhoPlanilha = _caminhoPlanilha.Substring(0, _caminhoPlanilha.Length-1);
                }
                // The folder and the file name are always joined with a backslash, whichever
                // separator the folder was given with.
                string caminhoPlanilha = _caminhoPlanilha + "\\" + nomeArquivo;
                // The existence check runs on the trimmed folder, so a folder given with or
                // without a trailing separator is tested the same way.
                if (!Directory.Exists(_caminhoPlanilha))
                {
                    throw new DirectoryNotFoundException("A pasta de destino não existe ou não pode ser acessada");
                }
                // Cria um arquivo de "teste". Caso o arquivo realmente tenha algum problema com acesso, exceção é gerada
                using (File.Create(caminhoPlanilha))
                {
                    // File.Create has already returned by this point, so access problems would
                    // have thrown; this is a second check. The using block then closes the handle
                    // and leaves a zero-length file, which AbrirArquivoTemplate overwrites.
                    if (!File.Exists(caminhoPlanilha))
                    {
                        throw new Exception("A planilha não foi gerada corretamente, tente novamente!");
                    }
                }

                return caminhoPlanilha;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex) { Source = "CriarArquivo" };
            }
        }

        /// <summary>
        /// Scans columns 1 to 9 from row 1 down to the first blank cell and returns the largest
        /// such row. If column 1 is filled in rows 1–3 and column 2 in rows 1–5, the result is 6;
        /// if row 1 is blank in all nine columns, the result is 1.
        /// </summary>
        public int BuscarIndexInicialLinha(ExcelWorksheet planilha)
        {
            // Starting at 1 makes 1 the smallest result, even for a sheet whose first row is
            // blank.
            int maiorIndex = 1;
            //Número de colunas da Planilha Excel
            for (int i = 1; i < 10; i++)
            {
                int index = 1;

                // Cells holding only whitespace count as blank, and the first blank cell ends the
                // scan of that column even if rows further down are filled.
                while (!string.IsNullOrWhiteSpace(planilha.Cells[index, i].Value?.ToString()))
                {
                    index++;
                }
                if (index > maiorIndex)
                {
                    maiorIndex = index;
                }
            }
            return maiorIndex;
        }

        /// <summary>
        /// Exibe o nome da Planilha Excel
        /// </summary>
        /// <param name="planilha">Nome da Planilha</param>
        /// <returns></returns>
        public string ObterNomePlanilha(Domain.Enums.PlanilhaEnum planilha)
        {
            // Sheet names shared by the template workbook and by the upper-cased sheet names
            // DadosConverterExcel matches. An enum value without its own case falls back to
            // "CADASTRO_PESSOAS".
            switch (planilha)
            {
                case Domain.Enums.PlanilhaEnum.Chaves:
                    return "CHAVES_MONITORAMENTO";
                case Domain.Enums.PlanilhaEnum.ContasPagar:
                    return "CONTAS_PAGAR";
                case Domain.Enums.PlanilhaEnum.ContasReceber:
                    return "CONTAS_RECEBER";
                case Domain.Enums.PlanilhaEnum.Contatos:
                    return "PESSOAS_CONTATOS";
                case Domain.Enums.PlanilhaEnum.Clientes:
                    return "CADASTRO_PESSOAS";
                case Domain.Enums.PlanilhaEnum.Produtos:
                    return "PRODUTOS";
                case Domain.Enums.PlanilhaEnum.ProdutosInstalados:
                    return "PRODUTOS_INSTALADOS";
                case Domain.Enums.PlanilhaEnum.Rastreadores:
                    return "RASTREADORES";
                case Domain.Enums.PlanilhaEnum.Chips:
                    return "CHIPs";
                case Domain.Enums.PlanilhaEnum.SacQuestoes:
                    return "SAC_QUESTOES";
                case Domain.Enums.PlanilhaEnum.ServicosMensais:
                    return "SERVICOS_MENSAIS";
                case Domain.Enums.PlanilhaEnum.Veiculos:
                    return "VEICULOS_RASTREADOS";
                case Domain.Enums.PlanilhaEnum.Inconsistencias:
                    return "INCONSISTENCIAS";
                case Domain.Enums.PlanilhaEnum.ServicoMensalVeiculo:
                    return "SERVICOS_MENSAIS_VEICULOS";
                default:
                    return "CADASTRO_PESSOAS";
            }
        }
        #endregion

        #endregion

        #region Converter Excel / Global Search
        private SessaoUsuario Sessao => SessaoUsuario.Instancia;

        /// <summary>
        /// Obtém os dados de todas as planilhas do arquivo Excel escolhido
        /// </summary>
        public LogConversao DadosConverterExcel(Conversao conversao, ConversaoResult conversaoResult)
        {
            // The clock for elapsedTime and the user label for the later steps are set before any
            // sheet is read.
            startProgress = DateTime.Now;
            conversionUser = "CONVERTE - PLANILHA PADRÃO";

            var logsTotal = new LogConversao();
            try
            {
                // A fresh holder for this call. A sheet skipped below leaves its table in this
                // holder unassigned.
                dadosValidar = new DadosValidar();
                for (int i = 0; i < ExcelAccessor.GetExcelDataTables().Tables.Count; i++)
                {
                    DataTable sheet = ExcelAccessor.GetExcelDataTables().Tables[i];
                    // Upper-casing and trimming let a sheet named " Produtos " match "PRODUTOS". A
                    // name that matches no case is ignored, and after the loop this property holds
                    // the last sheet's name.
                    logsTotal.ReadingTableName = sheet.TableName.ToUpper().Trim();
                    switch (logsTotal.ReadingTableName)
                    {
                        case "CADASTRO_PESSOAS":
                            // Inside the switch, continue moves on to the next sheet of the for
                            // loop, so a group that is unselected or already completed neither
                            // stores its table nor sets its quantity.
                            if (!conversao.Clientes || conversaoResult.ClientesCompleted) continue;
                            dadosValidar.dtClientes = sheet;
                            logsTotal.ClientesQuantity = dadosValidar.dtClientes.Rows.Count.DefaultInt(0);
                            // A sheet with no rows is listed by name in ReadingsLog, one per line:
                            // an empty PRODUTOS sheet appends "PRODUTOS" and a line break. A sheet
                            // with rows adds nothing.
                            logsTotal.ReadingsLog += logsTotal.ClientesQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "SERVICOS_MENSAIS":
                            if (!conversao.ServicosMensais || conversaoResult.ServicosMensaisCompleted) continue;
                            dadosValidar.dtServicosMensais = sheet;
                            logsTotal.ServicosMensaisQuantity = dadosValidar.dtServicosMensais.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ServicosMensaisQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "CHAVES_MONITORAMENTO":
                            if (!conversao.Chaves || conversaoResult.ChavesCompleted) continue;
                            dadosValidar.dtChaves = sheet;
                            logsTotal.ChavesQuantity = dadosValidar.dtChaves.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ChavesQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "CONTAS_RECEBER":
                            if (!conversao.ContasReceber || conversaoResult.ContasReceberCompleted) continue;
                            dadosValidar.dtContasReceber = sheet;
                            logsTotal.ContasReceberQuantity = dadosValidar.dtContasReceber.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ContasReceberQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "CONTAS_PAGAR":
                            if (!conversao.ContasPagar || conversaoResult.ContasPagarCompleted) continue;
                            dadosValidar.dtContasPagar = sheet;
                            logsTotal.ContasPagarQuantity = dadosValidar.dtContasPagar.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ContasPagarQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "PRODUTOS":
                            if (!conversao.Produtos || conversaoResult.ProdutosCompleted) continue;
                            dadosValidar.dtProdutos = sheet;
                            logsTotal.ProdutosQuantity = dadosValidar.dtProdutos.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ProdutosQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "PRODUTOS_INSTALADOS":
                            if (!conversao.ProdutosInstalados || conversaoResult.ProdutosInstaladosCompleted) continue;
                            dadosValidar.dtProdutosInstalados = sheet;
                            logsTotal.ProdutosInstaladosQuantity = dadosValidar.dtProdutosInstalados.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ProdutosInstaladosQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "VEICULOS_RASTREADOS":
                            if (!conversao.Veiculos || conversaoResult.VeiculosCompleted) continue;
                            dadosValidar.dtVeiculosGR = sheet;
                            logsTotal.VeiculosGrQuantity = dadosValidar.dtVeiculosGR.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.VeiculosGrQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "CHIPS":
                            if (!conversao.Chip || conversaoResult.ChipsGprsCompleted) continue;
                            // Clone copies only the columns, which lets DDD and LINHA be retyped
                            // to string. A DataColumn's DataType cannot be changed once the table
                            // holds rows, so the rows are imported only after the change, and
                            // values read as numbers end up stored as text.
                            dadosValidar.dtChipsGPRS = sheet.Clone();
                            // The sheet must contain columns named DDD and LINHA; otherwise the
                            // column lookup returns null and this assignment throws.
                            dadosValidar.dtChipsGPRS.Columns["DDD"].DataType = typeof(string);
                            dadosValidar.dtChipsGPRS.Columns["LINHA"].DataType = typeof(string);

                            for (int j = 0; j < sheet.Rows.Count; j++)
                            {
                                var dataRow = sheet.Rows[j];
                                dadosValidar.dtChipsGPRS.ImportRow(dataRow);
                            }
                            // Counted from the copy, which receives one row per sheet row.
                            logsTotal.ChipsGprsQuantity = dadosValidar.dtChipsGPRS.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ChipsGprsQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "RASTREADORES":
                            if (!conversao.Rastreadores || conversaoResult.RastreadoresCompleted) continue;
                            dadosValidar.dtRastreadores = sheet;
                            logsTotal.RastreadoresQuantity = dadosValidar.dtRastreadores.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.RastreadoresQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "PESSOAS_CONTATOS":
                            if (!conversao.PessoasContatos || conversaoResult.PessoasContatosCompleted) continue;
                            dadosValidar.dtPessoasContatos = sheet;
                            logsTotal.PessoasContatosQuantity = dadosValidar.dtPessoasContatos.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.PessoasContatosQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "SAC_QUESTOES":
                            if (!conversao.PerguntasSAC || conversaoResult.PerguntasSACCompleted) continue;
                            dadosValidar.dtSACQuestoes = sheet;
                            logsTotal.PerguntasSACQuantity = dadosValidar.dtSACQuestoes.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.PerguntasSACQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                        case "SERVICOS_MENSAIS_VEICULOS":
                            if (!conversao.ServicosMensaisVeic || conversaoResult.ServicosMensaisVeicCompleted) continue;
                            dadosValidar.dtServicosMensaisVeic = sheet;
                            logsTotal.ServicosMensaisVeicQuantity = dadosValidar.dtServicosMensaisVeic.Rows.Count.DefaultInt(0);
                            logsTotal.ReadingsLog += logsTotal.ServicosMensaisVeicQuantity > 0 ? "" : logsTotal.ReadingTableName + "\r\n";
                            break;
                    }
                }

                return logsTotal;
            }
            catch (Exception ex)
            {
                // The error reaches the caller with its type and message, and the partly filled
                // logsTotal is dropped.
                throw ex;
            }
        }

        /// <summary>
        /// Converte os dados das planilhas do arquivo Excel escolhido
        /// </summary>
        public ConversaoResult ConverterExcel(Conversao conversao, LogConversao logTotal, ConversaoResult conversaoResult, long unidade, int idMigracao, IntegracaoQueryResult integracao = null)
        {
            // Carries the sheet name, table name and line number of the current group to the
            // converters. Each group below resets them.
            var logs = new LogConversao();
            // Shared by all groups, so the total bar keeps climbing across them: it starts at 1
            // and rises by one per processed row, or per client in SERVICOS_MENSAIS.
            int countTotal = 1;
            try
            {
                // The total maximum comes from dadosConverter, which Validations filled.
                BeginTotalProgress();

                #region Clientes
                // A group runs only when it is selected and not yet completed, so a repeated call
                // with the same ConversaoResult skips groups an earlier call finished.
                if (conversao.Clientes && !conversaoResult.ClientesCompleted)
                {
                    logs.SprTable = "CADASTRO_PESSOAS";
                    logs.DbTable = "Clientes";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Clientes...", dadosConverter.Clientes.Count);
                    for (int i = 0; i < dadosConverter.Clientes.Count; i++)
                    {
                        var c = dadosConverter.Clientes[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        // The converter returns the status text shown in label 2. The converted
                        // counter rises for every record, whatever that text says.
                        Label2Report(ClientesExcel.ConvertClienteExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade, integracao));
                        conversaoResult.ClientesConverted++;
                    }
                    // Called once after the whole group, not per record.
                    Controller.AdjustMask(conversionUser);

                    // Completed is set only when at least one record went through, so a group with
                    // no valid rows stays open for a later call. Converted is set either way.
                    if (conversaoResult.ClientesConverted > 0)
                    {
                        conversaoResult.ClientesCompleted = true;
                    }
                    conversaoResult.Converted = true;

                    // Stores the client total taken after this conversion as the entity counter
                    // for the CliQuamevik unit entry.
                    Controller.UpdateCodEntidade((int)InfraController.UnidadeEnum.CliQuamevik, Controller.CountClientesTotal().ToString());
                }
                #endregion

                #region Serviços Mensais
                if (conversao.ServicosMensais && !conversaoResult.ServicosMensaisCompleted)
                {
                    // The same modification text goes to the history lookup and to the client
                    // update below.
                    const string pesquisaModificacao = "INCLUSÃO/ALTERAÇÃO DE SERVIÇOS MENSAIS - CONVERSÃO PLANILHA PADRÃO";
                    logs.SprTable = "SERVICOS_MENSAIS";
                    logs.DbTable = "ClientesServiçosAdicionais";
                    logs.CountLine = 1;
                    //Separar os serviços mensais pelo cod_pessoa_legado
                    var servicosPorCliente = dadosConverter.ServicosMensais.GroupBy(s => s.COD_PESSOA_LEGADO).Select(g => new
                    {
                        CodPessoaLegado = g.Key,
                        Servicos = g.ToList()
                    }).ToList();

                    // Services are grouped by COD_PESSOA_LEGADO, so the partial maximum is the
                    // number of distinct clients. History, cost totals and the client update are
                    // handled once per client, not once per service row.
                    BeginPartialProgress("Convertendo Serviços Mensais...", servicosPorCliente.Count);
                    foreach (var grupo in servicosPorCliente)
                    {
                        // The matching client among this run's accepted clients, or null when the
                        // client was not among them, for example when it was rejected or not part
                        // of this run. Both the service converter and UpdateCliente receive
                        // whatever this lookup returns.
                        var cliente = dadosConverter.Clientes.FirstOrDefault(x => x.COD_PESSOA_LEGADO == grupo.CodPessoaLegado);

                        // The client code is looked up through the controller from the legacy
                        // code. When nothing is found, the empty default becomes 0 for the history
                        // and update calls.
                        string codCliente = Controller.SelectCodCliente(grupo.CodPessoaLegado, unidade, conversao.PermiteSobreposicao, true).DefaultString("");
                        // One history record per client, shared by all of that client's services
                        // below.
                        long idHistorico = ServicosMensaisExcel.GetClienteHistorico(codCliente.DefaultLong(0), conversionUser, pesquisaModificacao);

                        decimal custoHistorico = 0;
                        decimal custoAtual = 0;
                        decimal custoPendencia = 0;
                        foreach (var servico in grupo.Servicos)
                        {
                            // The service type is chosen from the trimmed description. It decides
                            // which total receives the service's value, which is Item2 of the
                            // converter result.
                            var servicoMensal = ServicosMensaisExcel.GetTipoServico(servico.DESCRICAO.Trim());
                            var result = ServicosMensaisExcel.ConvertServicosMensaisExcel(servico, logs.SprTable,
                              logs.CountLine, idHistorico, conversao.PermiteSobreposicao, unidade, cliente);

                            Label2Report(result.Item1);
                            // A client with a MONITORAMENTO_PADRAO service at 100, a
                            // COMODATO_PADRAO service at 30 and one other service at 20 ends with
                            // custoHistorico 100, custoAtual 30 and custoPendencia 20.
                            switch (servicoMensal)
                            {
                                case TipoServicoEnum.MONITORAMENTO_PADRAO:
                                    custoHistorico += result.Item2;
                                    break;
                                case TipoServicoEnum.COMODATO_PADRAO:
                                    custoAtual += result.Item2;
                                    break;
                                default:
                                    custoPendencia += result.Item2;
                                    break;
                            }
                            logs.CountLine++;
                            conversaoResult.ServicosMensaisConverted++;
                        }

                        // Totals are written once per client, after all its services. With the
                        // example above, the call receives 20, 100, 30, then 120 as the sum of
                        // pendencia and historico, and 30 again for the atual value.
                        ServicosMensaisExcel.UpdateCliente(codCliente.DefaultLong(0), idHistorico, custoPendencia, custoHistorico, custoAtual, custoPendencia + custoHistorico, custoAtual, conversionUser, pesquisaModificacao, cliente, conversao.PermiteSobreposicao);
                        // The total bar advances once per client here, not once per service.
                        UpdateProgress(logs.CountLine, countTotal++);
                    }

                    if (conversaoResult.ServicosMensaisConverted > 0)
                    {
                        conversaoResult.ServicosMensaisCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Chaves
                if (conversao.Chaves && !conversaoResult.ChavesCompleted)
                {
                    logs.SprTable = "CHAVES_MONITORAMENTO";
                    logs.DbTable = "Chaves";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Chaves...", dadosConverter.Chaves.Count);
                    for (int i = 0; i < dadosConverter.Chaves.Count; i++)
                    {
                        var c = dadosConverter.Chaves[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ChavesExcel.ConvertChavesExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.ChavesConverted++;
                    }

                    if (conversaoResult.ChavesConverted > 0)
                    {
                        conversaoResult.ChavesCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Contas Receber
                if (conversao.ContasReceber && !conversaoResult.ContasReceberCompleted)
                {
                    logs.SprTable = "CONTAS_RECEBER";
                    logs.DbTable = "ContasReceber";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Contas Receber...", dadosConverter.ContasReceber.Count);
                    for (int i = 0; i < dadosConverter.ContasReceber.Count; i++)
                    {
                        var c = dadosConverter.ContasReceber[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ContasReceberExcel.ConvertContasReceberExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.ContasReceberConverted++;
                    }

                    if (conversaoResult.ContasReceberConverted > 0)
                    {
                        conversaoResult.ContasReceberCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Contas Pagar
                if (conversao.ContasPagar && !conversaoResult.ContasPagarCompleted)
                {
                    // Payable numbering continues after the highest existing number: when
                    // SelectUltimaDuplicataCP returns Cod 57, the first row gets 58 and the second
                    // 59. A Cod of 0 or less starts the numbering at 1.
                    if (Controller.SelectUltimaDuplicataCP().Cod > 0)
                    {
                        logs.CountNumCP = Controller.SelectUltimaDuplicataCP().Cod;
                    }
                    else
                    {
                        logs.CountNumCP = 0;
                    }
                    logs.SprTable = "CONTAS_PAGAR";
                    logs.DbTable = "ContasPagar";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Contas Pagar...", dadosConverter.ContasPagar.Count);
                    for (int i = 0; i < dadosConverter.ContasPagar.Count; i++)
                    {
                        var c = dadosConverter.ContasPagar[i];
                        // Incremented before the converter call, so no row is given the seed value
                        // itself.
                        logs.CountNumCP++;
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ContasPagarExcel.ConvertContasPagarExcel(c, conversionUser, logs.SprTable, logs.CountLine, logs.CountNumCP, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.ContasPagarConverted++;
                    }

                    if (conversaoResult.ContasPagarConverted > 0)
                    {
                        conversaoResult.ContasPagarCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Produtos
                if (conversao.Produtos && !conversaoResult.ProdutosCompleted)
                {
                    logs.SprTable = "PRODUTOS";
                    logs.DbTable = "Produtos";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Produtos...", dadosConverter.Produtos.Count);
                    foreach (var c in dadosConverter.Produtos)
                    {
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ProdutosExcel.ConvertProdutosExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.ProdutosConverted++;
                    }

                    if (conversaoResult.ProdutosConverted > 0)
                    {
                        conversaoResult.ProdutosCompleted = true;
                    }
                    conversaoResult.Converted = true;

                    // As with clients, the product counter is refreshed from the total quantity
                    // once the group has finished.
                    Controller.UpdateCodEntidade((int)InfraController.UnidadeEnum.CliProdutos, Controller.CountProdutosTotal().Quantidade.ToString());
                }
                #endregion

                #region Produtos Instalados
                if (conversao.ProdutosInstalados && !conversaoResult.ProdutosInstaladosCompleted)
                {
                    logs.SprTable = "PRODUTOS_INSTALADOS";
                    logs.DbTable = "CorrigeLocados";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Produtos Instalados...", dadosConverter.ProdutosInstalados.Count);
                    for (int i = 0; i < dadosConverter.ProdutosInstalados.Count; i++)
                    {
                        var c = dadosConverter.ProdutosInstalados[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ProdutosInstaladosExcel.ConvertProdutosInstaladosExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.ProdutosInstaladosConverted++;
                    }

                    if (conversaoResult.ProdutosInstaladosConverted > 0)
                    {
                        conversaoResult.ProdutosInstaladosCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Veículos
                if (conversao.Veiculos && !conversaoResult.VeiculosCompleted)
                {
                    logs.SprTable = "VEICULOS_RASTREADOS";
                    logs.DbTable = "GRVeículos";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Veículos Gr...", dadosConverter.VeiculosGR.Count);
                    for (int i = 0; i < dadosConverter.VeiculosGR.Count; i++)
                    {
                        var c = dadosConverter.VeiculosGR[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(VeiculosExcel.ConvertVeiculosExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade, integracao));
                        conversaoResult.VeiculosConverted++;
                    }

                    if (conversaoResult.VeiculosConverted > 0)
                    {
                        conversaoResult.VeiculosCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Chips GPRS
                if (conversao.Chip && !conversaoResult.ChipsGprsCompleted)
                {
                    logs.SprTable = "CHIPs";
                    logs.DbTable = "GRChip";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Chips GRPS...", dadosConverter.ChipsGPRS.Count);
                    for (int i = 0; i < dadosConverter.ChipsGPRS.Count; i++)
                    {
                        var c = dadosConverter.ChipsGPRS[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ChipsGprsExcel.ConvertChipsGprsExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade, integracao, idMigracao));
                        conversaoResult.ChipsGprsConverted++;
                    }

                    if (conversaoResult.ChipsGprsConverted > 0)
                    {
                        conversaoResult.ChipsGprsCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Rastreadores
                if (conversao.Rastreadores && !conversaoResult.RastreadoresCompleted)
                {
                    logs.SprTable = "RASTREADORES";
                    logs.DbTable = "GRRastreador";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Rastreadores...", dadosConverter.Rastreadores.Count);
                    for (int i = 0; i < dadosConverter.Rastreadores.Count; i++)
                    {
                        var c = dadosConverter.Rastreadores[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(RastreadoresExcel.ConvertRastreadoresExcel(c, conversionUser, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade, idMigracao, integracao));
                        conversaoResult.RastreadoresConverted++;
                    }

                    if (conversaoResult.RastreadoresConverted > 0)
                    {
                        conversaoResult.RastreadoresCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Pessoas Contatos
                if (conversao.PessoasContatos && !conversaoResult.PessoasContatosCompleted)
                {
                    logs.SprTable = "PESSOAS_CONTATOS";
                    logs.DbTable = "ProspectsContatos";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Pessoas Contatos...", dadosConverter.PessoasContatos.Count);
                    for (int i = 0; i < dadosConverter.PessoasContatos.Count; i++)
                    {
                        var c = dadosConverter.PessoasContatos[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        Label2Report(ClientesContatosExcel.ConvertClientesContatosExcel(c, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao, unidade));
                        conversaoResult.PessoasContatosConverted++;
                    }

                    if (conversaoResult.PessoasContatosConverted > 0)
                    {
                        conversaoResult.PessoasContatosCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Perguntas SAC
                if (conversao.PerguntasSAC && !conversaoResult.PerguntasSACCompleted)
                {
                    logs.SprTable = "SAC_QUESTOES";
                    logs.DbTable = "SACQuestões";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Perguntas SAC...", dadosConverter.SACQuestoes.Count);
                    for (int i = 0; i < dadosConverter.SACQuestoes.Count; i++)
                    {
                        var c = dadosConverter.SACQuestoes[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        // A row is converted when at least one of these four fields has text. Rows
                        // with all four empty still advance the line number and the bars but are
                        // neither converted nor counted, matching the positional column check in
                        // Validations.
                        if (!string.IsNullOrEmpty(c.TIPO_AVALIACAO.ToString()) ||
                            !string.IsNullOrEmpty(c.ORDEM_PERGUNTA.ToString()) ||
                            !string.IsNullOrEmpty(c.QUESTAO.ToString()) ||
                            !string.IsNullOrEmpty(c.COD_UNIDADE.ToString()))
                        {
                            Label2Report(SACQuestoesExcel.ConvertSACQuestoes(c, logs.SprTable, logs.CountLine, unidade));
                            conversaoResult.PerguntasSACConverted++;
                        }
                    }

                    if (conversaoResult.PerguntasSACConverted > 0)
                    {
                        conversaoResult.PerguntasSACCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                #region Serviços Mensais Veículos
                if (conversao.ServicosMensaisVeic && !conversaoResult.ServicosMensaisVeicCompleted)
                {
                    logs.SprTable = "SERVICOS_MENSAIS_VEICULOS";
                    logs.DbTable = "GRVeículosServiçosAdicionais";
                    logs.CountLine = 1;
                    BeginPartialProgress("Convertendo Serviços Mensais Veículos...", dadosConverter.ServicosMensaisVeiculo.Count);
                    for (int i = 0; i < dadosConverter.ServicosMensaisVeiculo.Count; i++)
                    {
                        var c = dadosConverter.ServicosMensaisVeiculo[i];
                        UpdateProgress(logs.CountLine, countTotal++);
                        logs.CountLine++;
                        // Unlike the other groups, this converter receives neither conversionUser
                        // nor the unit.
                        Label2Report(VeiculosServicosAdicionaisExcel.ConvertVeiculosExcel(c, logs.SprTable, logs.CountLine, conversao.PermiteSobreposicao));
                        conversaoResult.ServicosMensaisVeicConverted++;
                    }

                    if (conversaoResult.ServicosMensaisVeicConverted > 0)
                    {
                        conversaoResult.ServicosMensaisVeicCompleted = true;
                    }
                    conversaoResult.Converted = true;
                }
                #endregion

                return conversaoResult;
            }
            catch (Exception ex)
            {
                // Groups finished before a failure keep their counters and Completed flags on
                // conversaoResult, so a retry with the same object skips them. A group that fails
                // midway keeps its raised counter but not its flag.
                throw ex;
            }
        }


        /// <summary>
        /// Reads the client, vehicle and tracker groups into the list fields. A group that is
        /// unselected or already completed is not read, and its list keeps its earlier contents.
        /// The quantities recorded here decide which groups ConverterGlobalSearch converts.
        /// </summary>
        public LogConversao DadosConverterGlobalSearch(ConversaoResult conversaoResult, Conversao conversao)
        {
            startProgress = DateTime.Now;

            conversionUser = "CONVERTE - GLOBAL SEARCH";
            var logsTotal = new LogConversao();
            try
            {
                if (conversao.Clientes && !conversaoResult.ClientesCompleted)
                {
                    Label1Report("Lendo dados de Clientes na API...");

                    clientsGlobalSearch = GlobalSearchReadings.GetClientsGlobalSearch();
                    logsTotal.ClientesQuantity = clientsGlobalSearch.Count.DefaultInt(0);
                }

                if (conversao.Veiculos && !conversaoResult.VeiculosCompleted)
                {
                    Label1Report("Lendo dados de Veículos na API...");

                    vehiclesGlobalSearch = GlobalSearchReadings.GetVehiclesGlobalSearch();
                    logsTotal.VeiculosGrQuantity = vehiclesGlobalSearch.Count.DefaultInt(0);
                }

                if (conversao.Rastreadores && !conversaoResult.RastreadoresCompleted)
                {
                    Label1Report("Lendo dados de Rastreadores na API...");

                    trackersGlobalSearch = GlobalSearchReadings.GetTrackersGlobalSearch();
                    logsTotal.RastreadoresQuantity = trackersGlobalSearch.Count.DefaultInt(0);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return logsTotal;
        }

        /// <summary>
        /// Converts the lists filled by DadosConverterGlobalSearch. A group runs when it is
        /// selected and its quantity from the read step is above zero, and it is marked completed
        /// afterwards whatever the individual results were.
        /// </summary>
        public ConversaoResult ConverterGlobalSearch(Conversao conversao, LogConversao logTotal, ConversaoResult conversaoResult,
            long unidade)
        {
            // countTotal drives the total bar across all three groups; i counts successful
            // vehicles only, starting at 1.
            int countTotal = 0, i = 1;
            if (conversao.Clientes)
            {
                if (logTotal.ClientesQuantity > 0)
                {
                    BeginPartialProgress("Convertendo Clientes Global Search...", logTotal.ClientesQuantity);

                    foreach (var c in clientsGlobalSearch)
                    {
                        Label2Report(ClientesGlobalSearch.ConvertClientGlobalSearch(c, conversionUser, unidade));
                        conversaoResult.ClientesConverted++;
                        // The partial value is the converted counter, which continues from any
                        // value conversaoResult already held.
                        UpdateProgress(conversaoResult.ClientesConverted, countTotal++);
                    }
                    Controller.AdjustMask(conversionUser);

                    conversaoResult.ClientesCompleted = true;
                    conversaoResult.Converted = true;
                }
            }

            if (conversao.Veiculos)
            {
                if (logTotal.VeiculosGrQuantity > 0)
                {
                    BeginPartialProgress("Convertendo Veículos Global Search...", logTotal.VeiculosGrQuantity);

                    foreach (var vehicle in vehiclesGlobalSearch)
                    {
                        string resultado = VeiculosGlobalSearch.ConvertVehicleGlobalSearch(vehicle, conversionUser);
                        Label2Report(resultado);

                        // A vehicle counts as converted only when the returned text contains
                        // "Veículo:". Other results still appear in label 2 but move neither the
                        // bars nor the counters.
                        if (resultado.Contains("Veículo:"))
                        {
                            UpdateProgress(i, countTotal++);
                            conversaoResult.VeiculosConverted++;
                            i++;
                        }
                    }
                    conversaoResult.VeiculosCompleted = true;
                    conversaoResult.Converted = true;
                }
            }

            if (conversao.Rastreadores)
            {
                if (logTotal.RastreadoresQuantity > 0)
                {
                    BeginPartialProgress("Convertendo Rastreadores Global Search...", logTotal.RastreadoresQuantity);

                    foreach (var tracker in trackersGlobalSearch)
                    {
                        Label2Report(RastreadoresGlobalSearch.ConvertTrackerGlobalSearch(tracker, conversionUser, unidade));
                        // Reported before the increment, so the bar value for a tracker is the
                        // number of trackers already done.
                        UpdateProgress(conversaoResult.RastreadoresConverted, countTotal++);
                        conversaoResult.RastreadoresConverted++;
                    }
                    conversaoResult.RastreadoresCompleted = true;
                    conversaoResult.Converted = true;
                }
            }

            return conversaoResult;
        }
        #endregion

        #region Converter Sigma Cloud

        /// <summary>
        /// Obtém os dados da Sigma Cloud
        /// </summary>
        public LogConversao DadosConverterSigmaCloud(Conversao conversao, ConversaoResult conversaoResult, int companyId)
        {
            startProgress = DateTime.Now;

            conversionUser = "CONVERTE - SIGMA CLOUD";
            var logsTotal = new LogConversao();

            // Clearing the post-conversion log first means the log that ConverterSigmaCloud
            // collects at its end covers only this run.
            SigmaCloudAccessor.ClearLogPosConversãoSigmaCloud();

            // Clients and their accounts are read together, and the account count is recorded as
            // the key quantity.
            if (conversao.Clientes && !conversaoResult.ClientesCompleted)
            {
                Label1Report("Lendo dados de Clientes na API...");
                clientsSigmaCloud = SigmaCloudReadings.GetClientsSigmaCloud(companyId);
                accountsSigmaCloud = SigmaCloudReadings.GetAccountsSigmaCloud(companyId);

                logsTotal.ClientesQuantity = clientsSigmaCloud.Count.DefaultInt(0);
                logsTotal.ChavesQuantity = accountsSigmaCloud.Count.DefaultInt(0);
            }

            return logsTotal;
        }

        /// <summary>
        /// Converte os dados da Sigma Cloud
        /// </summary>
        public ConversaoResult ConverterSigmaCloud(LogConversao logTotal, bool clienteChave, int companySelected, ConversaoResult conversaoResult, long unidade)
        {
            // Converts every client read by DadosConverterSigmaCloud, with no selection or
            // completed check here. Both bars take the client count as their maximum, and i gives
            // the 1-based client position.
            int countTotal = 0, i = 1;
            BeginTotalProgress(logTotal.ClientesQuantity);
            BeginPartialProgress("Convertendo Clientes Sigma Cloud...", logTotal.ClientesQuantity);

            foreach (var cli in clientsSigmaCloud)
            {
                // Accounts whose clientId equals this client's ClientId; a client with none gets
                // an empty list.
                var accounts = accountsSigmaCloud.Where(x => x.clientId == cli.ClientId).ToList();
                // With clienteChave set, the converter is called once per account with a one-item
                // list, so a client with three accounts gives three calls. A client with no
                // accounts gets no call in this mode but is still counted below. Otherwise one
                // call receives all of the client's accounts.
                if (clienteChave)
                {
                    foreach (var account in accounts)
                    {
                        var listAccounts = new List<AccountSigma>() { account };
                        Label2Report(ClientesSigmaCloud.ConvertClientSigmaCloud(cli, listAccounts, conversionUser, unidade, companySelected, true));
                    }
                }
                else
                {
                    Label2Report(ClientesSigmaCloud.ConvertClientSigmaCloud(cli, accounts, conversionUser, unidade, companySelected, false));
                }
                UpdateProgress(i, countTotal++);
                conversaoResult.ClientesConverted++;
                i++;
            }

            conversaoResult.Converted = true;

            Controller.AdjustMask(conversionUser);

            // The log filled during the converter calls is handed back through logTotal.Log.
            logTotal.Log = SigmaCloudAccessor.GetLogPosConversaoSigmaCloud();

            return conversaoResult;
        }
        #endregion

        #region Converter Moni

        /// <summary>
        /// Obtém os dados da Moni Software e Serviços
        /// </summary>
        public LogConversao DadosConverterMoni(Conversao conversao, ConversaoResult conversaoResult, int companySelected, bool buscaContatos)
        {
            startProgress = DateTime.Now;

            conversionUser = "CONVERTE - MONI";
            var logTotal = new LogConversao();

            // The post-conversion log is cleared before any client is read.
            MoniAccessor.ClearLogPosConversãoMoni();

            if (conversao.Clientes && !conversaoResult.ClientesCompleted)
            {
                Label1Report("Lendo dados de Clientes na API...");
                clientesMoni = MoniReadings.GetClientesMoni(companySelected, buscaContatos);

                // This count becomes the maximum of both bars in ConverterMoni.
                logTotal.ClientesQuantity = clientesMoni.Count.DefaultInt(0);
            }

            return logTotal;
        }

        /// <summary>
        /// Converte os dados da Moni Software e Serviços
        /// </summary>
        public ConversaoResult ConverterMoni(Conversao conversao, LogConversao logTotal, ConversaoResult conversaoResult, long unidade)
        {
            // Converts every client read by DadosConverterMoni. i runs one ahead of countTotal, so
            // the partial value is the 1-based client position and the total value is the
            // zero-based one.
            int countTotal = 0, i = 1;

            BeginPartialProgress("Convertendo Clientes Moni...", logTotal.ClientesQuantity);
            BeginTotalProgress(logTotal.ClientesQuantity);

            foreach (var cli in clientesMoni)
            {
                UpdateProgress(i, countTotal++);
                conversaoResult.ClientesConverted++;
                i++;
                // Contact and key counts are taken from the data that was read, before the conversion call
                // runs, so failures quamevik the conversion are still counted.
                conversaoResult.PessoasContatosConverted += cli.Contatos?.Count ?? 0;
                // With keys selected, every client adds exactly one key, so 40 clients give
                // ChavesConverted 40.
                conversaoResult.ChavesConverted += conversao.Chaves ? 1 : 0;

                Label2Report(MoniSoftwareClientes.ConvertClienteMoni(cli, conversionUser, unidade, conversao.Chaves));
            }

            Controller.AdjustMask(conversionUser);

            conversaoResult.ClientesCompleted = true;
            // Keys are marked complete together with clients, whatever the key option was, because
            // the keys are converted quamevik the client conversion.
            conversaoResult.ChavesCompleted = true;
            conversaoResult.Converted = true;

            return conversaoResult;
        }
        #endregion

        #region Converter Remoty


        /// <summary>
        /// Reads users when clients are selected and equipment when keys are selected; both reads
        /// are skipped once clients are completed. The post-conversion log is cleared first.
        /// </summary>
        public LogConversao DadosConverterRemoty(Conversao conversao, ConversaoResult conversaoResult)
        {
            startProgress = DateTime.Now;
            conversionUser = "CONVERTE - REMOTY";
            var logTotal = new LogConversao();

            RemotyAccessor.ClearLogPosConversãoRemoty();

            if (conversao.Clientes && !conversaoResult.ClientesCompleted)
            {
                Label1Report("Lendo dados de Clientes na API...");
                remotyUsers = RemotyReadings.GetUsersRemoty();
                logTotal.ClientesQuantity = remotyUsers.Count;
            }

            if (conversao.Chaves && !conversaoResult.ClientesCompleted)
            {
                Label1Report("Lendo dados de Chaves na API...");
                remotyEquipments = RemotyReadings.GetEquipmentsRemoty();
                logTotal.ChavesQuantity = remotyEquipments.Count;
            }

            return logTotal;
        }

        /// <summary>
        /// Converts every user read, each with its own equipment list and the company resolved from
        /// the current token.
        /// </summary>
        public ConversaoResult ConverterRemoty(Conversao conversao, LogConversao logTotal, ConversaoResult conversaoResult, long unidade)
        {
            int countTotal = 0;
            // CountLine on logTotal serves as the 1-based user position for the partial bar.
            logTotal.CountLine = 1;
            BeginPartialProgress("Convertendo Clientes Remoty...", logTotal.ClientesQuantity);
            BeginTotalProgress(remotyUsers.Count);

            foreach (var cli in remotyUsers)
            {
                // A user with one equipment row named "A" and one with no nmAccount gets only "A".
                // Equipment whose idUser matches no user read is never passed to a converter.
                var equipments = remotyEquipments.Where(x => x.idUser == cli.idUser && x.nmAccount.DefaultString("") != "").ToList();

                // The token is taken without its "Bearer" prefix. This lookup runs quamevik the
                // loop, once per user.
                long empresa = Controller.SelectEmpresaRemoty(RemotyAccessor.GetTokenRemoty().ToUpper().Replace("BEARER", "").Trim(), unidade).Empresa;

                // The token passed above is upper-cased as a whole, so "Bearer abc" becomes "ABC".
                // The converter then receives the user, the company found and the filtered
                // equipment.
                Label2Report(ClientesRemoty.ConvertClienteRemoty(cli, conversionUser, unidade, empresa, equipments));

                UpdateProgress(logTotal.CountLine, countTotal++);
                conversaoResult.ClientesConverted++;
                // Keys are counted as the equipment attached to this user; three attached rows add
                // 3.
                conversaoResult.ChavesConverted += equipments?.Count ?? 0;
                logTotal.CountLine++;
            }

            Controller.AdjustMask(conversionUser);

            conversaoResult.ClientesCompleted = true;
            conversaoResult.Converted = true;

            return conversaoResult;
        }

        #endregion

        #region Validate
        /// <summary>
        /// Validates every row of each selected, non-empty sheet read by DadosConverterExcel, sorts
        /// the rows into dadosConverter and dadosInconsistentes, and then writes the inconsistency
        /// workbook. The order of the groups matters because later validators read data gathered by
        /// earlier ones.
        /// </summary>
        public LogConversao Validations(Conversao conversao, LogConversao logsTotal, bool permiteAtualizacao, long unidade)
        {
            // Shared across all sheets, so the total bar keeps climbing over the whole validation.
            var countTotal = 1;
            // Gathers data from earlier sheets for the validators that follow: billing data of
            // accepted clients, every product code, and every vehicle code with its owner. That is
            // why clients come before keys and accounts, products before installed products, and
            // vehicles before chips, trackers and vehicle services.
            DadosConverter dadosConversao = new DadosConverter();

            var log = new LogConversao();
            // Both holders are replaced here, so lists from an earlier call are dropped and groups
            // not validated this time keep the contents of a new DadosExcel.
            dadosConverter = new DadosExcel();
            dadosInconsistentes = new DadosExcel();

            // A group is validated when it is selected and its quantity from DadosConverterExcel
            // is non-zero.
            if (conversao.Clientes && logsTotal.ClientesQuantity != 0)
            {
                var listClientes = new List<ClienteExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listClientesInconsistentes = new List<ClienteExcel>();
                log.SprTable = "CADASTRO_PESSOAS";
                log.DbTable = "Clientes";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ClientesQuantity);
                for (int i = 0; i < dadosValidar.dtClientes.Rows.Count; i++)
                {
                    var dataRow = dadosValidar.dtClientes.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    // Object form of the row, kept for whichever list it lands in; the validator
                    // itself works on the DataRow.
                    var cliExcel = ConvertDataRowToObject.CreateItemFromRow<ClienteExcel>(dataRow);

                    // The row number passed is where this row would sit in the inconsistency
                    // sheet: row 1 is the header and rejected rows follow from row 2, so after two
                    // rejections the next one would be row 4. i is the row's zero-based index in
                    // the DataTable.
                    var resultadoValidacao = ClientesExcelValidations.ValidatePessoasExcel(dataRow, log.SprTable, log.DbTable, listClientesInconsistentes.Count + 2, i, dadosValidar.dtClientes, unidade, permiteAtualizacao);

                    // An empty result means the row is accepted. Any message rejects it, and every
                    // message is kept for the INCONSISTENCIAS sheet.
                    if (resultadoValidacao.Count == 0)
                    {
                        listClientes.Add(cliExcel);

                        // Only accepted clients feed the billing data that later validators get
                        // through dadosConversao. The named columns must exist in the sheet,
                        // because a DataRow throws ArgumentException for an unknown column name.
                        dadosConversao.Cliente.Add(new ValidacaoServicoMensalCliente()
                        {
                            CodCliente = dataRow["COD_PESSOA_LEGADO"].DefaultString(""),
                            DiaVencimento = dataRow["DIA_VENCIMENTO"].DefaultInt(0),
                            Empresa = dataRow["COD_EMPRESA_FATURAMENTO_LOTE"].DefaultLong(0),
                            Modalidade = dataRow["MODALIDADE"].DefaultChar(' '),
                            PrimeiroFaturamento = dataRow["DATA_INICIO_MONITORAMENTO"].DefaultDateTime(null),
                            TipoFaturamento = dataRow["TIPO_FATURAMENTO"].DefaultString("")
                        });

                    }
                    else
                    {
                        listClientesInconsistentes.Add(cliExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);
                }
                dadosConverter.Clientes = listClientes;
                dadosInconsistentes.Clientes = listClientesInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.ServicosMensais && logsTotal.ServicosMensaisQuantity != 0)
            {
                var listServicosMensais = new List<ServicoMensalExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listServicosMensaisInconsistentes = new List<ServicoMensalExcel>();
                log.SprTable = "SERVICOS_MENSAIS";
                log.DbTable = "ClientesServiçosAdicionais";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ServicosMensaisQuantity);
                for (int i = 0; i < dadosValidar.dtServicosMensais.Rows.Count; i++)
                {
                    var dataRow = dadosValidar.dtServicosMensais.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var serMenExcel = ConvertDataRowToObject.CreateItemFromRow<ServicoMensalExcel>(dataRow);

                    // Service validation receives dadosConverter, which at this point holds the
                    // clients accepted just above.
                    var resultadoValidacao = ServicosMensaisExcelValidations.ValidateServicosMensaisExcel(dataRow, log.SprTable, log.DbTable, listServicosMensaisInconsistentes.Count + 2, i, unidade, dadosConverter, permiteAtualizacao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listServicosMensais.Add(serMenExcel);
                    }
                    else
                    {
                        listServicosMensaisInconsistentes.Add(serMenExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.ServicosMensais = listServicosMensais;
                dadosInconsistentes.ServicosMensais = listServicosMensaisInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.Chaves && logsTotal.ChavesQuantity != 0)
            {
                var listChaves = new List<ChaveExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listChavesInconsistentes = new List<ChaveExcel>();
                log.SprTable = "CHAVES_MONITORAMENTO";
                log.DbTable = "Chaves";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ChavesQuantity);
                for (int i = 0; i < dadosValidar.dtChaves.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtChaves.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var chaveExcel = ConvertDataRowToObject.CreateItemFromRow<ChaveExcel>(dataRow);

                    // Key validation receives dadosConversao, which holds the billing data of the
                    // clients accepted above.
                    var resultadoValidacao = ChavesExcelValidations.ValidateChavesExcel(dataRow, log.SprTable, log.DbTable, listChavesInconsistentes.Count + 2, i, permiteAtualizacao, unidade, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listChaves.Add(chaveExcel);
                    }
                    else
                    {
                        listChavesInconsistentes.Add(chaveExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.Chaves = listChaves;
                dadosInconsistentes.Chaves = listChavesInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.ContasReceber && logsTotal.ContasReceberQuantity != 0)
            {
                var listContasReceber = new List<ContaReceberExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listContasReceberInconsistentes = new List<ContaReceberExcel>();
                log.SprTable = "CONTAS_RECEBER";
                log.DbTable = "ContasReceber";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ContasReceberQuantity);
                for (int i = 0; i < dadosValidar.dtContasReceber.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtContasReceber.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var contRecExcel = ConvertDataRowToObject.CreateItemFromRow<ContaReceberExcel>(dataRow);

                    var resultadoValidacao = ContasReceberExcelValidations.ValidateContasReceberExcel(dataRow, log.SprTable, log.DbTable, listContasReceberInconsistentes.Count + 2, i, unidade, permiteAtualizacao, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listContasReceber.Add(contRecExcel);
                    }
                    else
                    {
                        listContasReceberInconsistentes.Add(contRecExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.ContasReceber = listContasReceber;
                dadosInconsistentes.ContasReceber = listContasReceberInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.ContasPagar && logsTotal.ContasPagarQuantity != 0)
            {
                var listContasPagar = new List<ContaPagarExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listContasPagarInconsistentes = new List<ContaPagarExcel>();
                log.CountNumCP = 0;
                log.SprTable = "CONTAS_PAGAR";
                log.DbTable = "ContasPagar";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ContasPagarQuantity);
                for (int i = 0; i < dadosValidar.dtContasPagar.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtContasPagar.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var contPagExcel = ConvertDataRowToObject.CreateItemFromRow<ContaPagarExcel>(dataRow);

                    var resultadoValidacao = ContasPagarExcelValidations.ValidateContasPagarExcel(dataRow, log.SprTable, log.DbTable, listContasPagarInconsistentes.Count + 2, i, unidade, permiteAtualizacao, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listContasPagar.Add(contPagExcel);
                    }
                    else
                    {
                        listContasPagarInconsistentes.Add(contPagExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.ContasPagar = listContasPagar;
                dadosInconsistentes.ContasPagar = listContasPagarInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.Produtos && logsTotal.ProdutosQuantity != 0)
            {
                var listProdutos = new List<ProdutoExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listProdutosInconsistentes = new List<ProdutoExcel>();
                log.SprTable = "PRODUTOS";
                log.DbTable = "Produtos";
                log.Log = "";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ProdutosQuantity);
                for (int i = 0; i < dadosValidar.dtProdutos.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtProdutos.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var prodExcel = ConvertDataRowToObject.CreateItemFromRow<ProdutoExcel>(dataRow);

                    var resultadoValidacao = ProdutosExcelValidations.ValidateProdutosExcel(dataRow, log.SprTable, log.DbTable, listProdutosInconsistentes.Count + 2, i, dadosValidar.dtProdutos, permiteAtualizacao, unidade);

                    // Product codes are recorded for rejected rows too, before the acceptance
                    // check, so installed-product validation sees every code in the sheet.
                    dadosConversao.CodProduto.Add(dataRow["COD_PRODUTO_LEGADO"].DefaultString(""));

                    if (resultadoValidacao.Count == 0)
                    {
                        listProdutos.Add(prodExcel);
                    }
                    else
                    {
                        listProdutosInconsistentes.Add(prodExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.Produtos = listProdutos;
                dadosInconsistentes.Produtos = listProdutosInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.ProdutosInstalados && logsTotal.ProdutosInstaladosQuantity != 0)
            {
                var listCLocados = new List<ProdutoInstaladosExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listCLocadosInconsistentes = new List<ProdutoInstaladosExcel>();
                log.SprTable = "PRODUTOS_INSTALADOS";
                log.DbTable = "CorrigeLocados";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ProdutosInstaladosQuantity);
                for (int i = 0; i < dadosValidar.dtProdutosInstalados.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtProdutosInstalados.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var plInstExcel = ConvertDataRowToObject.CreateItemFromRow<ProdutoInstaladosExcel>(dataRow);

                    var resultadoValidacao = CorrigeLocadosExcelValidations.ValidateCorrigeLocadosExcel(dataRow, log.SprTable, log.DbTable, listCLocadosInconsistentes.Count + 2, i, unidade, permiteAtualizacao, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listCLocados.Add(plInstExcel);
                    }
                    else
                    {
                        listCLocadosInconsistentes.Add(plInstExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);
                }
                dadosConverter.ProdutosInstalados = listCLocados;
                dadosInconsistentes.ProdutosInstalados = listCLocadosInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.Veiculos && logsTotal.VeiculosGrQuantity != 0)
            {
                var listVeiculos = new List<VeiculoExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listVeicInconsistentes = new List<VeiculoExcel>();
                log.SprTable = "VEICULOS_RASTREADOS";
                log.DbTable = "GRVeículos";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.VeiculosGrQuantity);
                for (int i = 0; i < dadosValidar.dtVeiculosGR.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtVeiculosGR.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var veicExcel = ConvertDataRowToObject.CreateItemFromRow<VeiculoExcel>(dataRow);

                    var resultadoValidacao = VeiculosGrExcelValidations.ValidateVeiculosGrExcel(dataRow, log.SprTable, log.DbTable, listVeicInconsistentes.Count + 2, i, dadosValidar.dtVeiculosGR, permiteAtualizacao, unidade, dadosConversao, dadosValidar.dtVeiculosGR, dadosValidar.dtClientes);

                    // The vehicle code and its owner are recorded for every row, accepted or not,
                    // for the chip, tracker and vehicle-service validators that follow.
                    dadosConversao.CodVeiculo.Add(dataRow["COD_VEICULO_LEGADO"].DefaultString(""));
                    dadosConversao.DadosVeiculos.Add(new DadosVeiculos()
                    {
                        CodPessoaLegado = dataRow["COD_PESSOA_LEGADO"].DefaultString(""),
                        CodVeiculosLegado = dataRow["COD_VEICULO_LEGADO"].DefaultString(""),
                    });

                    if (resultadoValidacao.Count == 0)
                    {
                        listVeiculos.Add(veicExcel);
                    }
                    else
                    {
                        listVeicInconsistentes.Add(veicExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.VeiculosGR = listVeiculos;
                dadosInconsistentes.VeiculosGR = listVeicInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.Chip && logsTotal.ChipsGprsQuantity != 0)
            {
                var listCHIPs = new List<ChipExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listCHIPsInconsistentes = new List<ChipExcel>();
                log.SprTable = "CHIPs";
                log.DbTable = "GRChip";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ChipsGprsQuantity);
                for (int i = 0; i < dadosValidar.dtChipsGPRS.Rows.Count; i++)
                {
                    var dataRow = dadosValidar.dtChipsGPRS.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var chipsExcel = ConvertDataRowToObject.CreateItemFromRow<ChipExcel>(dataRow);

                    var resultadoValidacao = ChipsGprsExcelValidations.ValidateChipsGprsExcel(dataRow, log.SprTable, log.DbTable, listCHIPsInconsistentes.Count + 2, i, dadosValidar.dtChipsGPRS, permiteAtualizacao, unidade, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listCHIPs.Add(chipsExcel);
                    }
                    else
                    {
                        listCHIPsInconsistentes.Add(chipsExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.ChipsGPRS = listCHIPs;
                dadosInconsistentes.ChipsGPRS = listCHIPsInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.Rastreadores && logsTotal.RastreadoresQuantity != 0)
            {
                var listRastreadores = new List<RastreadorExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listRastrInconsistentes = new List<RastreadorExcel>();
                log.SprTable = "RASTREADORES";
                log.DbTable = "GRRastreador";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.RastreadoresQuantity);
                for (int i = 0; i < dadosValidar.dtRastreadores.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtRastreadores.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var rastExcel = ConvertDataRowToObject.CreateItemFromRow<RastreadorExcel>(dataRow);

                    var resultadoValidacao = RastreadoresExcelValidations.ValidateRastreadoresExcel(dataRow, log.SprTable, log.DbTable, listRastrInconsistentes.Count + 2, i, dadosValidar.dtRastreadores, permiteAtualizacao, unidade, dadosConversao, dadosValidar.dtVeiculosGR);

                    if (resultadoValidacao.Count == 0)
                    {
                        listRastreadores.Add(rastExcel);
                    }
                    else
                    {
                        listRastrInconsistentes.Add(rastExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.Rastreadores = listRastreadores;
                dadosInconsistentes.Rastreadores = listRastrInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.PessoasContatos && logsTotal.PessoasContatosQuantity != 0)
            {
                var listPessoasC = new List<ContatosExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listPessoasContInconsistentes = new List<ContatosExcel>();
                log.SprTable = "PESSOAS_CONTATOS";
                log.DbTable = "ProspectsContatos";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.PessoasContatosQuantity);
                for (int i = 0; i < dadosValidar.dtPessoasContatos.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtPessoasContatos.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var pesConExcel = ConvertDataRowToObject.CreateItemFromRow<ContatosExcel>(dataRow);

                    var resultadoValidacao = PessoasContatosExcelValidations.ValidatePessoasContatosExcel(dataRow, log.SprTable, log.DbTable, listPessoasContInconsistentes.Count + 2, i, unidade, permiteAtualizacao, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listPessoasC.Add(pesConExcel);
                    }
                    else
                    {
                        listPessoasContInconsistentes.Add(pesConExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);

                }
                dadosConverter.PessoasContatos = listPessoasC;
                dadosInconsistentes.PessoasContatos = listPessoasContInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.PerguntasSAC && logsTotal.PerguntasSACQuantity != 0)
            {
                var listPerguntasSAC = new List<PerguntaSacExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listPerguntassacInconsistentes = new List<PerguntaSacExcel>();
                log.SprTable = "SAC_QUESTOES";
                log.DbTable = "SACQuestões";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.PerguntasSACQuantity);
                for (int i = 0; i < dadosValidar.dtSACQuestoes.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtSACQuestoes.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;

                    // Rows whose columns 0, 1, 2 and 5 are all empty are skipped entirely: they
                    // are not validated, not placed in either list and not shown in label 2,
                    // though the line number and the bars still advance. Columns are taken by
                    // position, so the sheet's column order matters.
                    if (!string.IsNullOrEmpty(dataRow[0].ToString()) ||
                        !string.IsNullOrEmpty(dataRow[1].ToString()) ||
                        !string.IsNullOrEmpty(dataRow[2].ToString()) ||
                        !string.IsNullOrEmpty(dataRow[5].ToString()))
                    {
                        Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                        var perSacExcel = ConvertDataRowToObject.CreateItemFromRow<PerguntaSacExcel>(dataRow);

                        var resultadoValidacao = SACQuestoesExcelValidations.ValidateSACQuestoesExcel(dataRow, log.SprTable, log.DbTable, listPerguntassacInconsistentes.Count + 2, i, dadosValidar.dtSACQuestoes, unidade);

                        if (resultadoValidacao.Count == 0)
                        {
                            listPerguntasSAC.Add(perSacExcel);
                        }
                        else
                        {
                            listPerguntassacInconsistentes.Add(perSacExcel);
                        }
                        listInconsistencias.AddRange(resultadoValidacao);
                    }
                }
                dadosConverter.SACQuestoes = listPerguntasSAC;
                dadosInconsistentes.SACQuestoes = listPerguntassacInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            if (conversao.ServicosMensaisVeic && logsTotal.ServicosMensaisVeicQuantity != 0)
            {
                var listServicosVeiculos = new List<ServicoMensalVeiculoExcel>();
                var listInconsistencias = new List<InconsistenciaExcel>();
                var listVeiculoInconsistentes = new List<ServicoMensalVeiculoExcel>();
                log.SprTable = "SERVICOS_MENSAIS_VEICULOS";
                log.DbTable = "GRVeículosServiçosAdicionais";
                log.CountLine = 1;
                BeginPartialProgress("Validando Dados da Planilha: " + log.SprTable, logsTotal.ServicosMensaisVeicQuantity);
                for (int i = 0; i < dadosValidar.dtServicosMensaisVeic.Rows.Count; i++)
                {
                    DataRow dataRow = dadosValidar.dtServicosMensaisVeic.Rows[i];
                    UpdateProgress(log.CountLine, countTotal++);
                    log.CountLine++;
                    Label2Report(string.Format("Linha: {0}", (log.CountLine)));
                    var servVeicExcel = ConvertDataRowToObject.CreateItemFromRow<ServicoMensalVeiculoExcel>(dataRow);

                    var resultadoValidacao = ServicosMensaisVeicExcelValidations.ValidateServicosMensaisVeiculo(dataRow, log.SprTable, log.DbTable, listVeiculoInconsistentes.Count + 2, i, unidade, permiteAtualizacao, dadosConversao);

                    if (resultadoValidacao.Count == 0)
                    {
                        listServicosVeiculos.Add(servVeicExcel);
                    }
                    else
                    {
                        listVeiculoInconsistentes.Add(servVeicExcel);
                    }
                    listInconsistencias.AddRange(resultadoValidacao);
                }
                dadosConverter.ServicosMensaisVeiculo = listServicosVeiculos;
                dadosInconsistentes.ServicosMensaisVeiculo = listVeiculoInconsistentes;
                dadosInconsistentes.Inconsistencias.AddRange(listInconsistencias);
            }

            // The returned object names only the last validated group's sheet, plus the total
            // number of messages over all groups.
            logsTotal.SprTable = log.SprTable;
            logsTotal.CountInconsistencias = dadosInconsistentes.Inconsistencias.Count;
            // Exports the inconsistency workbook before returning, so a failure to write it
            // reaches the caller and a new Validations call cannot replace dadosInconsistentes
            // while it is still being read.
            Execute();

            return logsTotal;
        }
        #endregion
    }
}
