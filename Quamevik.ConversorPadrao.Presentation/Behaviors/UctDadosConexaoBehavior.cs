/*
 * Handles the button actions of a connection-data screen: picking and opening an Excel
 * spreadsheet, choosing a config .ini path, downloading a template spreadsheet, checking
 * credentials against several legacy integrations and the Service SQL Server database, and
 * confirming the chosen company. BtnConectarBehavior dispatches on ConectionOperation to a private
 * Conectar method, and BtnConfirmarBehavior dispatches on the legacy type read from
 * LegacyTypeAccessor. Successful checks write the entered values to the user Properties.Settings
 * and to static accessor state that other code reads. Failures clear the matching validation flag
 * wherever the code sets one. Every Conectar and Confirmar method, and spreadsheet selection,
 * first checks Functions.GetConvertionState and refuses to go on once a conversion has begun.
 */
using Quamevik.ConversorPadrao.Application.Controllers;
using Quamevik.ConversorPadrao.Application.Controllers.Api;
using Quamevik.ConversorPadrao.Application.Controllers.Infra;
using Quamevik.ConversorPadrao.Application.Shared;
using Quamevik.ConversorPadrao.Application.Validations;
using Quamevik.ConversorPadrao.Domain.Dtos.Commons;
using Quamevik.ConversorPadrao.Domain.Enums;
using Quamevik.ConversorPadrao.Domain.Exceptions;
using Quamevik.ConversorPadrao.Presentation.Shared;
using Quamevik.ConversorPadrao.Shared;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Accessors = Quamevik.ConversorPadrao.Application.Accessors;

namespace Quamevik.ConversorPadrao.Presentation.Behaviors
{
    public class UctDadosConexaoBehavior
    {
        /// <summary>
        /// Read once, when the type is first used; the AppSettings key UrlPlanilha overrides the
        /// built-in download address that PictureBoxBehavior uses.
        /// </summary>
        private static readonly string urlPlanilha = System.Configuration.ConfigurationManager.AppSettings["UrlPlanilha"] ?? "https://downloads.example/instaladores/conversor-padrao/latest/Service_PlanilhaPadrao.xlsx";
        /// <summary>
        /// File name requested for the downloaded template spreadsheet.
        /// </summary>
        private const string nomePlanilha = "Service_PlanilhaPadrao.xlsx";
        /// <summary>
        /// Starts as the shared InfraController instance, but OpenConnService and ConnectConfig
        /// replace it with a new controller built from a connection string, so later calls on this
        /// object use the last connection made.
        /// </summary>
        private InfraController _controller = InfraController.Instancia;
        private Application.Controllers.Api.ApiController _apiController;
        /// <summary>
        /// User settings object; the Sigma, Moni, Remoty, GlobalSearch and direct-database Service
        /// paths copy the entered values here on success and call Save so they persist between
        /// runs.
        /// </summary>
        private readonly Properties.Settings _config;
        private readonly ExcelController _excelController;

        // Serviço do webservice de clientes
        private Application.WsClienteTelvoTra.WSCliente wsClientes = new Application.WsClienteTelvoTra.WSCliente();

        // Serviço do webservice de veiculos
        private Application.WsVeiculoTelvoTra.WSVeiculo wsVeiculos = new Application.WsVeiculoTelvoTra.WSVeiculo();

        // Serviço do webservice dos rastreadores
        private Application.WsRastreadorTelvoTra.WSRastreador wsRastreadores = new Application.WsRastreadorTelvoTra.WSRastreador();

        /// <summary>
        /// Creates its own settings, Excel and API controllers; the three webservice clients are
        /// already created by their field initializers before this body runs.
        /// </summary>
        public UctDadosConexaoBehavior()
        {
            _config = new Properties.Settings();
            _excelController = new ExcelController();
            _apiController = new ApiController();
        }

        /// <summary>
        /// Método para confirmar algum tipo de conexão com o legado
        /// </summary>
        public void BtnConfirmarBehavior(string cboxEmpresaContent)
        {
            // The legacy type chosen elsewhere decides which confirmation runs; any type other
            // than the two handled throws, so a supported type must be set before this is called.
            var legacy = Accessors.LegacyTypeAccessor.GetLegacyType();

            switch (legacy)
            {
                case LegacyType.SigmaCloud:
                    ConfirmarSigmaBehavior(cboxEmpresaContent);
                    break;

                case LegacyType.MoniSoftware:
                    ConfirmarMoniBehavior(cboxEmpresaContent);
                    break;

                default:
                    throw new Exception("Conversão selecionada não está integrada.");
            }
        }

        /// <summary>
        /// Método para selecionar local aonde está o arquivo do excel
        /// </summary>
        /// <returns></returns>
        public string BtnSelecionarBehavior()
        {
            try
            {
                // The empty string is the result whenever no spreadsheet is opened: a conversion
                // has already started, the user declines to replace the open connection, or the
                // dialog is cancelled.
                var filename = string.Empty;

                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível fazer uma nova conexão!");
                    return filename;
                }

                // An open spreadsheet connection normally triggers a question before it is
                // replaced; when ExcelAccessor's force flag is set, the question is skipped and
                // the dialog opens at once.
                if (_excelController.GetLegacyConnectionState() && !Accessors.ExcelAccessor.GetForceNewExcelConnRequest())
                {
                    if (Alert.QuestionYesNo("Já existe uma conexão aberta, deseja realizar uma nova conexão?" + "\r\n" + "(A conexão atual será fechada!)"))
                        filename = OpenExcelDataReader();
                }
                else
                {
                    filename = OpenExcelDataReader();
                }

                return filename;
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the Excel controller are rethrown with a fixed prefix,
                // keeping only the inner message.
                throw new Exception("Não foi possível realizar a conexão, por gentileza veirifque! " + "\r\n " + ex.Message);
            }
        }

        public string BtnBuscarBehavior()
        {
            try
            {
                // Only lets the user pick a .ini file and returns its path; the success alert is
                // shown as soon as a file is chosen, and this method opens no database connection.
                var dialogWindow = new OpenFileDialog { Filter = "Config |*.ini" };

                if (dialogWindow.ShowDialog() == DialogResult.OK)
                {
                    var filename = dialogWindow.FileName;

                    Alert.InformationOK("Conexão com o banco de dados estabelecida!");

                    return filename;
                }
                else
                {
                    // Cancelling throws here, and the catch below wraps it again, so the user sees
                    // the prefix followed by this text.
                    throw new Exception("Não foi selecionado nenhum config. \n\rPor gentileza, selecione o config.ini do Service.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Não foi possível realizar a conexão, por gentileza verifique! " + "\r\n " + ex.Message);
            }
        }
        /// <summary>
        /// Método que vai validar os campos de acordo de operação
        /// </summary>
        /// <param name="dadosConexao"></param>
        /// <param name="operation"></param>
        public void BtnConectarBehavior(DadosConexaoDto dadosConexao, ConectionOperation operation, out System.Collections.Generic.List<string> empresas)
        {
            // Starts as an empty list so the out parameter is set for operations that return no
            // companies; the SigmaCloud and MoniSoftware branches replace it, and it becomes null
            // when those methods return null.
            empresas = new System.Collections.Generic.List<string>();

            switch (operation)
            {
                case ConectionOperation.SigmaCloud:
                    empresas = ConectarSigmaBehavior(dadosConexao);
                    break;

                case ConectionOperation.Service:
                    ConectarServiceBehavior(dadosConexao);
                    break;

                case ConectionOperation.GlobalSearch:
                    ConectarGlobalSearch(dadosConexao);
                    break;

                case ConectionOperation.Remoty:
                    ConectarRemotyBehavior(dadosConexao);
                    break;

                case ConectionOperation.MoniSoftware:
                    empresas = ConectarMoniBehavior(dadosConexao);
                    break;

                // ServiceConfig goes through the same method as Service; OpenConnService picks the
                // config-file or direct-database route from the ConectaConfig setting, not from
                // this operation value.
                case ConectionOperation.ServiceConfig:
                    ConectarServiceBehavior(dadosConexao);
                    break;

                default:
                    throw new Exception("Operação selecionada não está integrada.");
            }
        }

        public void PictureBoxBehavior()
        {
            try
            {
                var pasta = FoldersHandler.ObterDownloadsFolder();
                // The file is downloaded into the user's Downloads folder; DownloadData returns the name
                // it saved under (" (1)" is added when the file exists), and that is the file opened.
                var arquivoDestino = pasta + @"\" + DownloadHandler.DownloadData(pasta, nomePlanilha, urlPlanilha);

                // The download has already finished before the question, so answering no only
                // skips opening the file; Process.Start opens it with the program associated with
                // its extension.
                if (Alert.QuestionYesNo("Planilha baixada com sucesso!\n\r\n\rDeseja abrir o arquivo?"))
                {
                    Process.Start(arquivoDestino);
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Método para conectar com a API da Sigma Cloud
        /// </summary>
        /// <param name="dadosConexao"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<string> ConectarSigmaBehavior(DadosConexaoDto dadosConexao)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível fazer uma nova conexão!");
                    // Returning null here, and again for a missing token, leaves
                    // BtnConectarBehavior's caller with no company list.
                    return null;
                }

                if (string.IsNullOrEmpty(dadosConexao.Token))
                {
                    Alert.WarningOK("Preencha o Token da API do Sigma Cloud!");
                    return null;
                }

                (bool, System.Collections.Generic.List<Domain.Models.CompaniesSigma>) result = _apiController.VerifyApiSigmaCloud(dadosConexao.Token);

                if (result.Item1)
                {
                    Alert.InformationOK("Validação da API Sigma Cloud realizada com Sucesso!");
                    // The validation flag and token go into static accessor state, and the token
                    // is also saved to the settings so it persists.
                    Accessors.SigmaCloudAccessor.SetSigmaCloudApiValidation(true);
                    Accessors.SigmaCloudAccessor.SetTokenSigmaCloud(dadosConexao.Token);
                    _config.TokenSigmaCloud = dadosConexao.Token;
                    _config.Save();
                    // Each entry is a six-digit zero-padded id, a dash and the upper-cased name;
                    // for example, id 42 and name x give 000042 - X, and ConfirmarSigmaBehavior
                    // later parses the first six characters back into 42.
                    return result.Item2
                        .Select(x => x.id.PadLeft(6, '0') + " - " + x.companyName.ToUpper()).ToList();
                }
                else
                {
                    // Clears the validation flag before throwing, so a token accepted earlier no
                    // longer counts as valid.
                    Accessors.SigmaCloudAccessor.SetSigmaCloudApiValidation(false);
                    throw new Exception("Erro ao validar os dados da Integração Sigma Cloud!");
                }
            }
            catch
            {
                throw;
            }
        }

        private System.Collections.Generic.List<string> ConectarMoniBehavior(DadosConexaoDto dadosConexao)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    // Unlike the other connect methods, this one throws when a conversion is
                    // running, and the catch below adds its prefix to that message.
                    throw new Exception("Conversão já foi iniciada, não é possível fazer uma nova conexão!");
                }

                //VALIDAR MONI ERP
                (System.Collections.Generic.List<Domain.Models.EmpresaMoni>, bool) result = _apiController.VerificaApiMoni(
                      dadosConexao.Servidor.Trim()
                    , dadosConexao.Usuario.Trim()
                    , dadosConexao.Senha.Trim()
                    , false);

                // The ERP check uses Servidor. Only when it passes does the integration check run,
                // with Banco in the position Servidor takes in the first call and the last
                // argument set to true; every value is trimmed before each call and before it is
                // stored.
                if (result.Item2)
                {
                    //VALIDAR MONI INTEGRAÇÃO
                    (System.Collections.Generic.List<Domain.Models.EmpresaMoni>, bool) resultIntegracao = _apiController.VerificaApiMoni(
                        dadosConexao.Banco.Trim()
                        , dadosConexao.Usuario.Trim()
                        , dadosConexao.Senha.Trim()
                        , true);

                    //SE NÃO VALIDAR MONI INTEGRAÇÃO PERGUNTA SE CONTINUA PELO MONI ERP
                    if (!resultIntegracao.Item2)
                    {
                        // Answering yes keeps the ERP login and clears the integration server and
                        // flag; answering no returns null before anything is saved, leaving
                        // earlier settings and accessor values as they were.
                        if (Alert.QuestionYesNo("Erro ao tentar conectar com o Moni Integração!\r\nContinuar mesmo assim?"))
                        {
                            _config.ServidorMoniInt = "";
                            Accessors.MoniAccessor.IsValidatedInt = false;
                            Accessors.MoniAccessor.ServidorMoniInt = "";
                        }
                        else
                        {
                            return null;
                        }
                    }
                    //SE TUDO OK GUARDA AMBOS LOGINS
                    else
                    {
                        _config.ServidorMoniInt = dadosConexao.Banco.Trim();
                        Accessors.MoniAccessor.IsValidatedInt = true;
                        Accessors.MoniAccessor.ServidorMoniInt = dadosConexao.Banco.Trim();
                    }

                    // Reached after either a successful integration check or the user's consent;
                    // saves the trimmed ERP credentials and only then marks Moni as validated.
                    _config.ServidorMoni = dadosConexao.Servidor.Trim();
                    _config.UsuarioMoni = dadosConexao.Usuario.Trim();
                    _config.SenhaMoni = dadosConexao.Senha.Trim();
                    _config.Save();

                    Alert.InformationOK("Validação da API Moni realizada com Sucesso!");
                    Accessors.MoniAccessor.IsValidated = true;
                    Accessors.MoniAccessor.ServidorMoni = dadosConexao.Servidor.Trim();
                    Accessors.MoniAccessor.UsuarioMoni = dadosConexao.Usuario.Trim();
                    Accessors.MoniAccessor.SenhaMoni = dadosConexao.Senha.Trim();

                    // The company list comes from the ERP result, not the integration result, and
                    // uses the same zero-padded format as the SigmaCloud list; for example, code 7
                    // gives 000007 - NAME.
                    return result.Item1
                        .Select(x => x.CodigoEmpresa.PadLeft(6, '0') + " - " + x.RazaoSocial.ToUpper()).ToList();
                }
                else
                {
                    // A failed Moni ERP check clears the Moni validation flag, so no earlier
                    // validation is left marked as current.
                    Accessors.MoniAccessor.IsValidated = false;
                    throw new Exception("Erro ao tentar conectar com o Moni ERP!");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the conversion-running check, reaches the caller with
                // this prefix added.
                throw new Exception("Erro ao validar os dados da Integração Moni " + ex.Message);
            }
        }

        /// <summary>
        /// Método que vai conectar o Banco de Dados do Service
        /// </summary>
        /// <param name="dadosConexao"></param>
        private void ConectarServiceBehavior(DadosConexaoDto dadosConexao)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível fazer uma nova conexão!");
                    return;
                }

                OpenConnService(dadosConexao);
            }
            catch (Exception ex)
            {
                // Errors from OpenConnService are shown as an error alert here and not rethrown,
                // so the Service operations report failure only through this alert.
                Alert.ErrorOK("Erro ao tentar conectar com o Banco Sql Server (Service)!" + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Método que vai validar a conexão com a API do Remoty
        /// </summary>
        /// <param name="dadosConexao"></param>
        private void ConectarRemotyBehavior(DadosConexaoDto dadosConexao)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível confirmar novamente!");
                    return;
                }

                if (dadosConexao.Token.Equals(""))
                {
                    // An empty token raises ValidacaoException, and the catch below wraps it as a
                    // plain Exception with the Remoty prefix.
                    throw new ValidacaoException("Preencha o Token da API do Remoty!");
                }

                // The API URL comes from RemotyAccessor, not from the form; only the token is
                // taken from the input.
                if (_apiController.VerifyApiRemoty(dadosConexao.Token, Accessors.RemotyAccessor.GetUrlRemoty()))
                {
                    _config.TokenRemoty = dadosConexao.Token;
                    _config.Save();

                    Alert.InformationOK("Validação da API Remoty realizada com Sucesso!");
                    Accessors.RemotyAccessor.SetRemotyApiValidation(true);
                    Accessors.RemotyAccessor.SetTokenRemoty(dadosConexao.Token);
                }
                else
                {
                    // On rejection, both the flag and the stored token are cleared before
                    // throwing.
                    Accessors.RemotyAccessor.SetRemotyApiValidation(false);
                    Accessors.RemotyAccessor.SetTokenRemoty("");
                    throw new Exception("Erro ao validar os dados da Integração Remoty!");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Erro ao validar os dados da Integração Remoty " + ex.Message);
            }
        }

        private void ConectarGlobalSearch(DadosConexaoDto dadosConexao)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível fazer uma nova conexão!");
                    return;
                }

                //Teste de conexão com os webservices
                wsClientes.ListaClientePaginada("", "", 1, 1, dadosConexao.Usuario, dadosConexao.Senha, dadosConexao.Servidor);
                wsVeiculos.ListaVeiculoPaginada("", "", 1, 1, dadosConexao.Usuario, dadosConexao.Senha, dadosConexao.Servidor);
                wsRastreadores.ListaRastreadorPaginada("", 0, 1, 1, dadosConexao.Usuario, dadosConexao.Senha, dadosConexao.Servidor);

                // Reached only if all three webservice calls returned without throwing; their
                // results are discarded. The values are saved exactly as typed, without the
                // trimming the Moni path does.
                _config.EmpresaLegado = dadosConexao.Servidor;
                _config.UsuarioLegado = dadosConexao.Usuario;
                _config.SenhaLegado = dadosConexao.Senha;

                _config.Save();

                Alert.InformationOK("Validação da Integração com a API TelvoTra / Global Search realizada com Sucesso!");

                //atualiza a global sender como true
                Application.Accessors.GlobalSearchAccessor.SetGlobalSearchApiValidation(true);

                //seta valores de empresa
                Application.Accessors.GlobalSearchAccessor.SetEmpresaGlobalSearch(dadosConexao.Servidor);

                //seta valores para coletar de usuário
                Application.Accessors.GlobalSearchAccessor.SetUsuarioGlobalSearch(dadosConexao.Usuario);

                //seta valores para coletar de senha
                Application.Accessors.GlobalSearchAccessor.SetSenhaGlobalSearch(dadosConexao.Senha);
            }
            catch (Exception ex)
            {
                // Any failure, including a webservice exception, clears the validation flag before
                // rethrowing with the exception's message appended.
                Accessors.GlobalSearchAccessor.SetGlobalSearchApiValidation(false);
                throw new Exception("Erro ao validar os dados da Integração TelvoTra/Global Search!\r\n" + ex.Message);
            }
        }

        private void OpenConnService(DadosConexaoDto dadosConexao)
        {
            try
            {
                // ConectaConfig picks the route: true builds the connection from the stored
                // ConfigService setting, and false builds it from the entered server, database,
                // user and password.
                if (_config.ConectaConfig)  //CONEXÃO VIA CONFIG DO SERIVCE
                {
                    // In this branch problems are reported as warning alerts and nothing is saved;
                    // a failed connection test closes the connection.
                    if (ConnectConfig())
                    {
                        if (_controller.ValidaBaseService())
                        {
                            Alert.InformationOK("Conexão com Service estabelecida!");
                        }
                        else
                        {
                            Alert.WarningOK("Está não é uma base válida!" + "\r\n" + "Conecte à uma base do Service Desktop.");
                            return;
                        }
                    }
                    else
                    {
                        _controller.FechaConexao();
                        Alert.WarningOK("Conexão com Service não estabelecida!" + "\r\n" + "Verifique os dados inseridos no Service.");
                    }
                }
                else  //CONEXÃO VIA BANCO DE DADOS DO SERVICE
                {
                    // The new controller replaces the field for later calls; it is created even if
                    // the test below fails, in which case FechaConexao closes it.
                    _controller = new InfraController(DbConnectionHandler.ObterStringConexao(dadosConexao.Servidor, dadosConexao.Banco, dadosConexao.Usuario, dadosConexao.Senha));

                    if (_controller.TestaConexao())
                    {
                        if (_controller.ValidaBaseService())
                        {
                            // Settings are written only after both the connection test and the
                            // base check pass; the same four values are then also written to the
                            // application configuration file.
                            _config.ServidorService = dadosConexao.Servidor;
                            _config.BancoService = dadosConexao.Banco;
                            _config.UsuarioService = dadosConexao.Usuario;
                            _config.SenhaService = dadosConexao.Senha;
                            _config.Save();

                            var Config = DbConnectionHandler.GetConfiguration();
                            UpdateAppSetting(Config, "ServidorService", dadosConexao.Servidor);
                            UpdateAppSetting(Config, "BancoService", dadosConexao.Banco);
                            UpdateAppSetting(Config, "UsuarioService", dadosConexao.Usuario);
                            UpdateAppSetting(Config, "SenhaService", dadosConexao.Senha);
                            // Minimal mode writes only values that differ from the inherited
                            // configuration.
                            Config.Save(System.Configuration.ConfigurationSaveMode.Minimal);

                            Alert.InformationOK("Conexão com Service estabelecida!");
                        }
                        else
                        {
                            throw new Exception("Está não é uma base válida!" + "\r\n" + "Conecte à uma base do Service Desktop.");
                        }
                    }
                    else
                    {
                        _controller.FechaConexao();
                        throw new Exception("Conexão com Service não estabelecida!" + "\r\n" + "Verifique os dados.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, dropping the original exception type;
                // ConectarServiceBehavior shows that message in its alert.
                throw new Exception(ex.Message);
            }
        }

        private bool ConnectConfig()
        {
            // Replaces the shared controller with one built from the ConfigService setting and
            // reports whether it could connect; ValidaBaseService then runs against this new
            // controller.
            _controller = new InfraController(DbConnectionHandler.ObterStringConexao(_config.ConfigService));
            return _controller.TestaConexao();
        }
        /// <summary>
        /// Método para realizar validações e confirmar o processo de conversão da Sigma Cloud
        /// </summary>
        private void ConfirmarSigmaBehavior(string cboxEmpresaContent)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível confirmar novamente!");
                    return;
                }

                // Expects the combo text built by the connect methods; for example, 000042 - X
                // gives entId 42. A null value, text shorter than six characters or a non-numeric
                // prefix throws.
                if (cboxEmpresaContent == null || cboxEmpresaContent.Length < 6 || !Int32.TryParse(cboxEmpresaContent.Substring(0, 6), out int entId))
                {
                    throw new ArgumentException("Selecione a Empresa da integração!");
                }

                // The company is stored only when the token was validated earlier.
                if (Accessors.SigmaCloudAccessor.GetSigmaCloudApiValidation())
                {
                    Accessors.SigmaCloudAccessor.SetEmpresaSigmaCloud(entId);
                }
                else
                {
                    Accessors.SigmaCloudAccessor.SetSigmaCloudApiValidation(false);
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Metodo para confirmar a empresa moni
        /// </summary>
        /// <param name="cboxEmpresaContent"></param>
        /// <exception cref="ArgumentException"></exception>
        private void ConfirmarMoniBehavior(string cboxEmpresaContent)
        {
            try
            {
                if (Functions.GetConvertionState())
                {
                    Alert.WarningOK("Conversão já foi iniciada, não é possível confirmar novamente!");
                    return;
                }

                if (cboxEmpresaContent == null || cboxEmpresaContent.Length < 6 || !Int32.TryParse(cboxEmpresaContent.Substring(0, 6), out int entId))
                {
                    throw new ArgumentException("Selecione a Empresa da integração!");
                }

                // As with Sigma, the company is kept only after a successful Moni validation;
                // otherwise the call ends without storing anything or warning.
                if (Accessors.MoniAccessor.IsValidated)
                {
                    Accessors.MoniAccessor.EmpresaMoni = entId;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Método para abrir a planilha do excel, conectar e realizar a leitura das bases da planilha
        /// </summary>
        /// <returns></returns>
        private string OpenExcelDataReader()
        {
            try
            {
                // The using block disposes the dialog on every exit path; the dialog starts at the
                // root of the C: drive.
                using (var dialogWindow = new OpenFileDialog
                {
                    Filter = "Excel|*.xls; *.xlsx",
                    InitialDirectory = "C:\\"
                })

                if (dialogWindow.ShowDialog() == DialogResult.OK)
                {
                    var filename = dialogWindow.FileName;
                    _excelController.OpenDataReader(filename);

                    return filename;
                }
                else
                {
                    // On cancel, and in the catch below on failure, the Excel connection state is
                    // set to false, so a spreadsheet opened earlier is no longer reported as
                    // connected.
                    Accessors.ExcelAccessor.SetExcelConnState(false);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                Accessors.ExcelAccessor.SetExcelConnState(false);

                // The file-in-use message is matched in both Portuguese and English, because .NET
                // localizes exception text; any other error is rethrown unchanged.
                if (ex.Message.Contains("sendo usado por outro processo")
                    || ex.Message.Contains("being used by another process"))
                {
                    throw new Exception("Feche a Planilha ou Encerre o Processo (Gerenciador de Tarefas) antes de Conectar!");
                }

                throw;
            }
        }

        /// <summary>
        /// Método para editar o app.config do Sistema
        /// </summary>
        /// <param name="config"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void UpdateAppSetting(System.Configuration.Configuration config, string key, string value)
        {
            // Adds the key when it is absent and overwrites it when present; for example, a
            // missing BancoService key is created and an existing one takes the new value. Nothing
            // is written until the caller calls Save.
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
        }
    }
}
