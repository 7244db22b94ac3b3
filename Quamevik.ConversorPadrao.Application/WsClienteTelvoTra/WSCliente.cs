#pragma warning disable 1591

namespace Quamevik.ConversorPadrao.Application.WsClienteTelvoTra {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSClienteSoap", Namespace="http://GSMMX.WebService/")]
    public class WSCliente : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditarIdClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaBairroOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaCidadeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaEstadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaClientePaginadaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaClienteSemSincronismoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraOuAlteraClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastrarUsuarioClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraClienteSemPortalOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaClienteSemPortalOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback DesativaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtivaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetornaClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtivarAncoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback DesativarAncoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaAncoraOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraPontoDeControleOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaPontoDeControleOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemovePontoDeControleOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaPontoDeControleOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraRegraIgnicaoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetornaUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback RedefineSenhaOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WSCliente() {
            this.Url = global::Quamevik.ConversorPadrao.Application.Properties.Settings.Default.Quamevik_ConversorPadrao_Application_WsClienteTelvoTra_WSCliente;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event EditarIdClienteCompletedEventHandler EditarIdClienteCompleted;
        
        public event ListaBairroCompletedEventHandler ListaBairroCompleted;
        
        public event ListaCidadeCompletedEventHandler ListaCidadeCompleted;
        
        public event ListaEstadoCompletedEventHandler ListaEstadoCompleted;
        
        public event ListaClienteCompletedEventHandler ListaClienteCompleted;
        
        public event ListaClientePaginadaCompletedEventHandler ListaClientePaginadaCompleted;
        
        public event ListaClienteSemSincronismoCompletedEventHandler ListaClienteSemSincronismoCompleted;
        
        public event CadastraOuAlteraClienteCompletedEventHandler CadastraOuAlteraClienteCompleted;
        
        public event CadastrarUsuarioClienteCompletedEventHandler CadastrarUsuarioClienteCompleted;
        
        public event CadastraClienteCompletedEventHandler CadastraClienteCompleted;
        
        public event CadastraClienteSemPortalCompletedEventHandler CadastraClienteSemPortalCompleted;
        
        public event AtualizaClienteCompletedEventHandler AtualizaClienteCompleted;
        
        public event AtualizaClienteSemPortalCompletedEventHandler AtualizaClienteSemPortalCompleted;
        
        public event RemoveClienteCompletedEventHandler RemoveClienteCompleted;
        
        public event DesativaClienteCompletedEventHandler DesativaClienteCompleted;
        
        public event AtivaClienteCompletedEventHandler AtivaClienteCompleted;
        
        public event RetornaClienteCompletedEventHandler RetornaClienteCompleted;
        
        public event AtivarAncoraCompletedEventHandler AtivarAncoraCompleted;
        
        public event DesativarAncoraCompletedEventHandler DesativarAncoraCompleted;
        
        public event ListaAncoraCompletedEventHandler ListaAncoraCompleted;
        
        public event CadastraPontoDeControleCompletedEventHandler CadastraPontoDeControleCompleted;
        
        public event AtualizaPontoDeControleCompletedEventHandler AtualizaPontoDeControleCompleted;
        
        public event RemovePontoDeControleCompletedEventHandler RemovePontoDeControleCompleted;
        
        public event ListaPontoDeControleCompletedEventHandler ListaPontoDeControleCompleted;
        
        public event CadastraRegraIgnicaoCompletedEventHandler CadastraRegraIgnicaoCompleted;
        
        public event RetornaUsuarioCompletedEventHandler RetornaUsuarioCompleted;
        
        public event RedefineSenhaCompletedEventHandler RedefineSenhaCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/Login", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LoginResult Login(string LoginUsuario, string SenhaUsuario, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("Login", new object[] {
                        LoginUsuario,
                        SenhaUsuario,
                        Login1,
                        Senha,
                        Emp});
            return ((LoginResult)(results[0]));
        }
        
        public void LoginAsync(string LoginUsuario, string SenhaUsuario, string Login1, string Senha, string Emp) {
            this.LoginAsync(LoginUsuario, SenhaUsuario, Login1, Senha, Emp, null);
        }
        
        public void LoginAsync(string LoginUsuario, string SenhaUsuario, string Login1, string Senha, string Emp, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        LoginUsuario,
                        SenhaUsuario,
                        Login1,
                        Senha,
                        Emp}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/EditarIdCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EditarIdCliente(int IdClienteTelvotra, int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("EditarIdCliente", new object[] {
                        IdClienteTelvotra,
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void EditarIdClienteAsync(int IdClienteTelvotra, int IdCliente, string Login1, string Senha, string Emp) {
            this.EditarIdClienteAsync(IdClienteTelvotra, IdCliente, Login1, Senha, Emp, null);
        }
        
        public void EditarIdClienteAsync(int IdClienteTelvotra, int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.EditarIdClienteOperationCompleted == null)) {
                this.EditarIdClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditarIdClienteOperationCompleted);
            }
            this.InvokeAsync("EditarIdCliente", new object[] {
                        IdClienteTelvotra,
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.EditarIdClienteOperationCompleted, userState);
        }
        
        private void OnEditarIdClienteOperationCompleted(object arg) {
            if ((this.EditarIdClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditarIdClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaBairro", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Bairro[] ListaBairro(string IdBairro, string IdCidade, string IdEstado, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaBairro", new object[] {
                        IdBairro,
                        IdCidade,
                        IdEstado,
                        Login1,
                        Senha,
                        Emp});
            return ((Bairro[])(results[0]));
        }
        
        public void ListaBairroAsync(string IdBairro, string IdCidade, string IdEstado, string Login1, string Senha, string Emp) {
            this.ListaBairroAsync(IdBairro, IdCidade, IdEstado, Login1, Senha, Emp, null);
        }
        
        public void ListaBairroAsync(string IdBairro, string IdCidade, string IdEstado, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaBairroOperationCompleted == null)) {
                this.ListaBairroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaBairroOperationCompleted);
            }
            this.InvokeAsync("ListaBairro", new object[] {
                        IdBairro,
                        IdCidade,
                        IdEstado,
                        Login1,
                        Senha,
                        Emp}, this.ListaBairroOperationCompleted, userState);
        }
        
        private void OnListaBairroOperationCompleted(object arg) {
            if ((this.ListaBairroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaBairroCompleted(this, new ListaBairroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaCidade", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Cidade[] ListaCidade(string IdCidade, string IdEstado, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaCidade", new object[] {
                        IdCidade,
                        IdEstado,
                        Login1,
                        Senha,
                        Emp});
            return ((Cidade[])(results[0]));
        }
        
        public void ListaCidadeAsync(string IdCidade, string IdEstado, string Login1, string Senha, string Emp) {
            this.ListaCidadeAsync(IdCidade, IdEstado, Login1, Senha, Emp, null);
        }
        
        public void ListaCidadeAsync(string IdCidade, string IdEstado, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaCidadeOperationCompleted == null)) {
                this.ListaCidadeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaCidadeOperationCompleted);
            }
            this.InvokeAsync("ListaCidade", new object[] {
                        IdCidade,
                        IdEstado,
                        Login1,
                        Senha,
                        Emp}, this.ListaCidadeOperationCompleted, userState);
        }
        
        private void OnListaCidadeOperationCompleted(object arg) {
            if ((this.ListaCidadeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaCidadeCompleted(this, new ListaCidadeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaEstado", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Estado[] ListaEstado(string IdEstado, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaEstado", new object[] {
                        IdEstado,
                        Login1,
                        Senha,
                        Emp});
            return ((Estado[])(results[0]));
        }
        
        public void ListaEstadoAsync(string IdEstado, string Login1, string Senha, string Emp) {
            this.ListaEstadoAsync(IdEstado, Login1, Senha, Emp, null);
        }
        
        public void ListaEstadoAsync(string IdEstado, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaEstadoOperationCompleted == null)) {
                this.ListaEstadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaEstadoOperationCompleted);
            }
            this.InvokeAsync("ListaEstado", new object[] {
                        IdEstado,
                        Login1,
                        Senha,
                        Emp}, this.ListaEstadoOperationCompleted, userState);
        }
        
        private void OnListaEstadoOperationCompleted(object arg) {
            if ((this.ListaEstadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaEstadoCompleted(this, new ListaEstadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Cliente[] ListaCliente(string NumeroDocumento, string NomeFantasia, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaCliente", new object[] {
                        NumeroDocumento,
                        NomeFantasia,
                        Login1,
                        Senha,
                        Emp});
            return ((Cliente[])(results[0]));
        }
        
        public void ListaClienteAsync(string NumeroDocumento, string NomeFantasia, string Login1, string Senha, string Emp) {
            this.ListaClienteAsync(NumeroDocumento, NomeFantasia, Login1, Senha, Emp, null);
        }
        
        public void ListaClienteAsync(string NumeroDocumento, string NomeFantasia, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaClienteOperationCompleted == null)) {
                this.ListaClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaClienteOperationCompleted);
            }
            this.InvokeAsync("ListaCliente", new object[] {
                        NumeroDocumento,
                        NomeFantasia,
                        Login1,
                        Senha,
                        Emp}, this.ListaClienteOperationCompleted, userState);
        }
        
        private void OnListaClienteOperationCompleted(object arg) {
            if ((this.ListaClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaClienteCompleted(this, new ListaClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaClientePaginada", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Cliente[] ListaClientePaginada(string NumeroDocumento, string NomeFantasia, int NumeroPagina, int RegistrosPorPagina, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaClientePaginada", new object[] {
                        NumeroDocumento,
                        NomeFantasia,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login1,
                        Senha,
                        Emp});
            return ((Cliente[])(results[0]));
        }
        
        public void ListaClientePaginadaAsync(string NumeroDocumento, string NomeFantasia, int NumeroPagina, int RegistrosPorPagina, string Login1, string Senha, string Emp) {
            this.ListaClientePaginadaAsync(NumeroDocumento, NomeFantasia, NumeroPagina, RegistrosPorPagina, Login1, Senha, Emp, null);
        }
        
        public void ListaClientePaginadaAsync(string NumeroDocumento, string NomeFantasia, int NumeroPagina, int RegistrosPorPagina, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaClientePaginadaOperationCompleted == null)) {
                this.ListaClientePaginadaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaClientePaginadaOperationCompleted);
            }
            this.InvokeAsync("ListaClientePaginada", new object[] {
                        NumeroDocumento,
                        NomeFantasia,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login1,
                        Senha,
                        Emp}, this.ListaClientePaginadaOperationCompleted, userState);
        }
        
        private void OnListaClientePaginadaOperationCompleted(object arg) {
            if ((this.ListaClientePaginadaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaClientePaginadaCompleted(this, new ListaClientePaginadaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaClienteSemSincronismo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Cliente[] ListaClienteSemSincronismo(int NumeroPagina, int RegistrosPorPagina, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaClienteSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login1,
                        Senha,
                        Emp});
            return ((Cliente[])(results[0]));
        }
        
        public void ListaClienteSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login1, string Senha, string Emp) {
            this.ListaClienteSemSincronismoAsync(NumeroPagina, RegistrosPorPagina, Login1, Senha, Emp, null);
        }
        
        public void ListaClienteSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaClienteSemSincronismoOperationCompleted == null)) {
                this.ListaClienteSemSincronismoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaClienteSemSincronismoOperationCompleted);
            }
            this.InvokeAsync("ListaClienteSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login1,
                        Senha,
                        Emp}, this.ListaClienteSemSincronismoOperationCompleted, userState);
        }
        
        private void OnListaClienteSemSincronismoOperationCompleted(object arg) {
            if ((this.ListaClienteSemSincronismoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaClienteSemSincronismoCompleted(this, new ListaClienteSemSincronismoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraOuAlteraCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraOuAlteraCliente(Cliente ParamCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("CadastraOuAlteraCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void CadastraOuAlteraClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp) {
            this.CadastraOuAlteraClienteAsync(ParamCliente, Login1, Senha, Emp, null);
        }
        
        public void CadastraOuAlteraClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastraOuAlteraClienteOperationCompleted == null)) {
                this.CadastraOuAlteraClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraOuAlteraClienteOperationCompleted);
            }
            this.InvokeAsync("CadastraOuAlteraCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp}, this.CadastraOuAlteraClienteOperationCompleted, userState);
        }
        
        private void OnCadastraOuAlteraClienteOperationCompleted(object arg) {
            if ((this.CadastraOuAlteraClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraOuAlteraClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastrarUsuarioCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastrarUsuarioCliente(UsuarioPortal UsuarioPortal, int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("CadastrarUsuarioCliente", new object[] {
                        UsuarioPortal,
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void CadastrarUsuarioClienteAsync(UsuarioPortal UsuarioPortal, int IdCliente, string Login1, string Senha, string Emp) {
            this.CadastrarUsuarioClienteAsync(UsuarioPortal, IdCliente, Login1, Senha, Emp, null);
        }
        
        public void CadastrarUsuarioClienteAsync(UsuarioPortal UsuarioPortal, int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastrarUsuarioClienteOperationCompleted == null)) {
                this.CadastrarUsuarioClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastrarUsuarioClienteOperationCompleted);
            }
            this.InvokeAsync("CadastrarUsuarioCliente", new object[] {
                        UsuarioPortal,
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.CadastrarUsuarioClienteOperationCompleted, userState);
        }
        
        private void OnCadastrarUsuarioClienteOperationCompleted(object arg) {
            if ((this.CadastrarUsuarioClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastrarUsuarioClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraCliente(Cliente ParamCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("CadastraCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void CadastraClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp) {
            this.CadastraClienteAsync(ParamCliente, Login1, Senha, Emp, null);
        }
        
        public void CadastraClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastraClienteOperationCompleted == null)) {
                this.CadastraClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraClienteOperationCompleted);
            }
            this.InvokeAsync("CadastraCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp}, this.CadastraClienteOperationCompleted, userState);
        }
        
        private void OnCadastraClienteOperationCompleted(object arg) {
            if ((this.CadastraClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraClienteSemPortal", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraClienteSemPortal(Cliente ParamCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("CadastraClienteSemPortal", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void CadastraClienteSemPortalAsync(Cliente ParamCliente, string Login1, string Senha, string Emp) {
            this.CadastraClienteSemPortalAsync(ParamCliente, Login1, Senha, Emp, null);
        }
        
        public void CadastraClienteSemPortalAsync(Cliente ParamCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastraClienteSemPortalOperationCompleted == null)) {
                this.CadastraClienteSemPortalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraClienteSemPortalOperationCompleted);
            }
            this.InvokeAsync("CadastraClienteSemPortal", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp}, this.CadastraClienteSemPortalOperationCompleted, userState);
        }
        
        private void OnCadastraClienteSemPortalOperationCompleted(object arg) {
            if ((this.CadastraClienteSemPortalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraClienteSemPortalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaCliente(Cliente ParamCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("AtualizaCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void AtualizaClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp) {
            this.AtualizaClienteAsync(ParamCliente, Login1, Senha, Emp, null);
        }
        
        public void AtualizaClienteAsync(Cliente ParamCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.AtualizaClienteOperationCompleted == null)) {
                this.AtualizaClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaClienteOperationCompleted);
            }
            this.InvokeAsync("AtualizaCliente", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp}, this.AtualizaClienteOperationCompleted, userState);
        }
        
        private void OnAtualizaClienteOperationCompleted(object arg) {
            if ((this.AtualizaClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaClienteSemPortal", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaClienteSemPortal(Cliente ParamCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("AtualizaClienteSemPortal", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void AtualizaClienteSemPortalAsync(Cliente ParamCliente, string Login1, string Senha, string Emp) {
            this.AtualizaClienteSemPortalAsync(ParamCliente, Login1, Senha, Emp, null);
        }
        
        public void AtualizaClienteSemPortalAsync(Cliente ParamCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.AtualizaClienteSemPortalOperationCompleted == null)) {
                this.AtualizaClienteSemPortalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaClienteSemPortalOperationCompleted);
            }
            this.InvokeAsync("AtualizaClienteSemPortal", new object[] {
                        ParamCliente,
                        Login1,
                        Senha,
                        Emp}, this.AtualizaClienteSemPortalOperationCompleted, userState);
        }
        
        private void OnAtualizaClienteSemPortalOperationCompleted(object arg) {
            if ((this.AtualizaClienteSemPortalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaClienteSemPortalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemoveCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveCliente(int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("RemoveCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void RemoveClienteAsync(int IdCliente, string Login1, string Senha, string Emp) {
            this.RemoveClienteAsync(IdCliente, Login1, Senha, Emp, null);
        }
        
        public void RemoveClienteAsync(int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.RemoveClienteOperationCompleted == null)) {
                this.RemoveClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveClienteOperationCompleted);
            }
            this.InvokeAsync("RemoveCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.RemoveClienteOperationCompleted, userState);
        }
        
        private void OnRemoveClienteOperationCompleted(object arg) {
            if ((this.RemoveClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveClienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/DesativaCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DesativaCliente(int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("DesativaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
            return ((bool)(results[0]));
        }
        
        public void DesativaClienteAsync(int IdCliente, string Login1, string Senha, string Emp) {
            this.DesativaClienteAsync(IdCliente, Login1, Senha, Emp, null);
        }
        
        public void DesativaClienteAsync(int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.DesativaClienteOperationCompleted == null)) {
                this.DesativaClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDesativaClienteOperationCompleted);
            }
            this.InvokeAsync("DesativaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.DesativaClienteOperationCompleted, userState);
        }
        
        private void OnDesativaClienteOperationCompleted(object arg) {
            if ((this.DesativaClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DesativaClienteCompleted(this, new DesativaClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtivaCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AtivaCliente(int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("AtivaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
            return ((bool)(results[0]));
        }
        
        public void AtivaClienteAsync(int IdCliente, string Login1, string Senha, string Emp) {
            this.AtivaClienteAsync(IdCliente, Login1, Senha, Emp, null);
        }
        
        public void AtivaClienteAsync(int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.AtivaClienteOperationCompleted == null)) {
                this.AtivaClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtivaClienteOperationCompleted);
            }
            this.InvokeAsync("AtivaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.AtivaClienteOperationCompleted, userState);
        }
        
        private void OnAtivaClienteOperationCompleted(object arg) {
            if ((this.AtivaClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtivaClienteCompleted(this, new AtivaClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RetornaCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Cliente RetornaCliente(int IdCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("RetornaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp});
            return ((Cliente)(results[0]));
        }
        
        public void RetornaClienteAsync(int IdCliente, string Login1, string Senha, string Emp) {
            this.RetornaClienteAsync(IdCliente, Login1, Senha, Emp, null);
        }
        
        public void RetornaClienteAsync(int IdCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.RetornaClienteOperationCompleted == null)) {
                this.RetornaClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetornaClienteOperationCompleted);
            }
            this.InvokeAsync("RetornaCliente", new object[] {
                        IdCliente,
                        Login1,
                        Senha,
                        Emp}, this.RetornaClienteOperationCompleted, userState);
        }
        
        private void OnRetornaClienteOperationCompleted(object arg) {
            if ((this.RetornaClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetornaClienteCompleted(this, new RetornaClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtivarAncora", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AtivarAncora(int idVeiculoTelvotra, double latitude, double longitude, int raio, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("AtivarAncora", new object[] {
                        idVeiculoTelvotra,
                        latitude,
                        longitude,
                        raio,
                        Login1,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        public void AtivarAncoraAsync(int idVeiculoTelvotra, double latitude, double longitude, int raio, string Login1, string Senha, string Emp) {
            this.AtivarAncoraAsync(idVeiculoTelvotra, latitude, longitude, raio, Login1, Senha, Emp, null);
        }
        
        public void AtivarAncoraAsync(int idVeiculoTelvotra, double latitude, double longitude, int raio, string Login1, string Senha, string Emp, object userState) {
            if ((this.AtivarAncoraOperationCompleted == null)) {
                this.AtivarAncoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtivarAncoraOperationCompleted);
            }
            this.InvokeAsync("AtivarAncora", new object[] {
                        idVeiculoTelvotra,
                        latitude,
                        longitude,
                        raio,
                        Login1,
                        Senha,
                        Emp}, this.AtivarAncoraOperationCompleted, userState);
        }
        
        private void OnAtivarAncoraOperationCompleted(object arg) {
            if ((this.AtivarAncoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtivarAncoraCompleted(this, new AtivarAncoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/DesativarAncora", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DesativarAncora(int idVeiculoTelvotra, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("DesativarAncora", new object[] {
                        idVeiculoTelvotra,
                        Login1,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        public void DesativarAncoraAsync(int idVeiculoTelvotra, string Login1, string Senha, string Emp) {
            this.DesativarAncoraAsync(idVeiculoTelvotra, Login1, Senha, Emp, null);
        }
        
        public void DesativarAncoraAsync(int idVeiculoTelvotra, string Login1, string Senha, string Emp, object userState) {
            if ((this.DesativarAncoraOperationCompleted == null)) {
                this.DesativarAncoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDesativarAncoraOperationCompleted);
            }
            this.InvokeAsync("DesativarAncora", new object[] {
                        idVeiculoTelvotra,
                        Login1,
                        Senha,
                        Emp}, this.DesativarAncoraOperationCompleted, userState);
        }
        
        private void OnDesativarAncoraOperationCompleted(object arg) {
            if ((this.DesativarAncoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DesativarAncoraCompleted(this, new DesativarAncoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaAncora", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ancora[] ListaAncora(int idCliente, int idVeiculoTelvotra, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaAncora", new object[] {
                        idCliente,
                        idVeiculoTelvotra,
                        Login1,
                        Senha,
                        Emp});
            return ((Ancora[])(results[0]));
        }
        
        public void ListaAncoraAsync(int idCliente, int idVeiculoTelvotra, string Login1, string Senha, string Emp) {
            this.ListaAncoraAsync(idCliente, idVeiculoTelvotra, Login1, Senha, Emp, null);
        }
        
        public void ListaAncoraAsync(int idCliente, int idVeiculoTelvotra, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaAncoraOperationCompleted == null)) {
                this.ListaAncoraOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaAncoraOperationCompleted);
            }
            this.InvokeAsync("ListaAncora", new object[] {
                        idCliente,
                        idVeiculoTelvotra,
                        Login1,
                        Senha,
                        Emp}, this.ListaAncoraOperationCompleted, userState);
        }
        
        private void OnListaAncoraOperationCompleted(object arg) {
            if ((this.ListaAncoraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaAncoraCompleted(this, new ListaAncoraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraPontoDeControle", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] CadastraPontoDeControle(int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("CadastraPontoDeControle", new object[] {
                        idCliente,
                        nomePonto,
                        raio,
                        latitude,
                        longitude,
                        pontos,
                        endereco,
                        Login1,
                        Senha,
                        Emp});
            return ((int[])(results[0]));
        }
        
        public void CadastraPontoDeControleAsync(int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, string Login1, string Senha, string Emp) {
            this.CadastraPontoDeControleAsync(idCliente, nomePonto, raio, latitude, longitude, pontos, endereco, Login1, Senha, Emp, null);
        }
        
        public void CadastraPontoDeControleAsync(int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastraPontoDeControleOperationCompleted == null)) {
                this.CadastraPontoDeControleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraPontoDeControleOperationCompleted);
            }
            this.InvokeAsync("CadastraPontoDeControle", new object[] {
                        idCliente,
                        nomePonto,
                        raio,
                        latitude,
                        longitude,
                        pontos,
                        endereco,
                        Login1,
                        Senha,
                        Emp}, this.CadastraPontoDeControleOperationCompleted, userState);
        }
        
        private void OnCadastraPontoDeControleOperationCompleted(object arg) {
            if ((this.CadastraPontoDeControleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraPontoDeControleCompleted(this, new CadastraPontoDeControleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaPontoDeControle", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] AtualizaPontoDeControle(int idPonto, int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("AtualizaPontoDeControle", new object[] {
                        idPonto,
                        idCliente,
                        nomePonto,
                        raio,
                        latitude,
                        longitude,
                        pontos,
                        endereco,
                        Login1,
                        Senha,
                        Emp});
            return ((int[])(results[0]));
        }
        
        public void AtualizaPontoDeControleAsync(int idPonto, int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, string Login1, string Senha, string Emp) {
            this.AtualizaPontoDeControleAsync(idPonto, idCliente, nomePonto, raio, latitude, longitude, pontos, endereco, Login1, Senha, Emp, null);
        }
        
        public void AtualizaPontoDeControleAsync(int idPonto, int idCliente, string nomePonto, int raio, double latitude, double longitude, string pontos, string endereco, string Login1, string Senha, string Emp, object userState) {
            if ((this.AtualizaPontoDeControleOperationCompleted == null)) {
                this.AtualizaPontoDeControleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaPontoDeControleOperationCompleted);
            }
            this.InvokeAsync("AtualizaPontoDeControle", new object[] {
                        idPonto,
                        idCliente,
                        nomePonto,
                        raio,
                        latitude,
                        longitude,
                        pontos,
                        endereco,
                        Login1,
                        Senha,
                        Emp}, this.AtualizaPontoDeControleOperationCompleted, userState);
        }
        
        private void OnAtualizaPontoDeControleOperationCompleted(object arg) {
            if ((this.AtualizaPontoDeControleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaPontoDeControleCompleted(this, new AtualizaPontoDeControleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemovePontoDeControle", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] RemovePontoDeControle(int idCliente, int idPonto, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("RemovePontoDeControle", new object[] {
                        idCliente,
                        idPonto,
                        Login1,
                        Senha,
                        Emp});
            return ((int[])(results[0]));
        }
        
        public void RemovePontoDeControleAsync(int idCliente, int idPonto, string Login1, string Senha, string Emp) {
            this.RemovePontoDeControleAsync(idCliente, idPonto, Login1, Senha, Emp, null);
        }
        
        public void RemovePontoDeControleAsync(int idCliente, int idPonto, string Login1, string Senha, string Emp, object userState) {
            if ((this.RemovePontoDeControleOperationCompleted == null)) {
                this.RemovePontoDeControleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemovePontoDeControleOperationCompleted);
            }
            this.InvokeAsync("RemovePontoDeControle", new object[] {
                        idCliente,
                        idPonto,
                        Login1,
                        Senha,
                        Emp}, this.RemovePontoDeControleOperationCompleted, userState);
        }
        
        private void OnRemovePontoDeControleOperationCompleted(object arg) {
            if ((this.RemovePontoDeControleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemovePontoDeControleCompleted(this, new RemovePontoDeControleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaPontoDeControle", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PontoDeControle[] ListaPontoDeControle(int idCliente, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            object[] results = this.Invoke("ListaPontoDeControle", new object[] {
                        idCliente,
                        Login1,
                        Senha,
                        Emp});
            return ((PontoDeControle[])(results[0]));
        }
        
        public void ListaPontoDeControleAsync(int idCliente, string Login1, string Senha, string Emp) {
            this.ListaPontoDeControleAsync(idCliente, Login1, Senha, Emp, null);
        }
        
        public void ListaPontoDeControleAsync(int idCliente, string Login1, string Senha, string Emp, object userState) {
            if ((this.ListaPontoDeControleOperationCompleted == null)) {
                this.ListaPontoDeControleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaPontoDeControleOperationCompleted);
            }
            this.InvokeAsync("ListaPontoDeControle", new object[] {
                        idCliente,
                        Login1,
                        Senha,
                        Emp}, this.ListaPontoDeControleOperationCompleted, userState);
        }
        
        private void OnListaPontoDeControleOperationCompleted(object arg) {
            if ((this.ListaPontoDeControleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaPontoDeControleCompleted(this, new ListaPontoDeControleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraRegraIgnicao", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraRegraIgnicao(int idVeiculoTelvotra, bool LigaAlerta, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string Emp) {
            this.Invoke("CadastraRegraIgnicao", new object[] {
                        idVeiculoTelvotra,
                        LigaAlerta,
                        Login1,
                        Senha,
                        Emp});
        }
        
        public void CadastraRegraIgnicaoAsync(int idVeiculoTelvotra, bool LigaAlerta, string Login1, string Senha, string Emp) {
            this.CadastraRegraIgnicaoAsync(idVeiculoTelvotra, LigaAlerta, Login1, Senha, Emp, null);
        }
        
        public void CadastraRegraIgnicaoAsync(int idVeiculoTelvotra, bool LigaAlerta, string Login1, string Senha, string Emp, object userState) {
            if ((this.CadastraRegraIgnicaoOperationCompleted == null)) {
                this.CadastraRegraIgnicaoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraRegraIgnicaoOperationCompleted);
            }
            this.InvokeAsync("CadastraRegraIgnicao", new object[] {
                        idVeiculoTelvotra,
                        LigaAlerta,
                        Login1,
                        Senha,
                        Emp}, this.CadastraRegraIgnicaoOperationCompleted, userState);
        }
        
        private void OnCadastraRegraIgnicaoOperationCompleted(object arg) {
            if ((this.CadastraRegraIgnicaoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraRegraIgnicaoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RetornaUsuario", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResultOfWSUsuario RetornaUsuario(string Emp, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, string EmailUsuario) {
            object[] results = this.Invoke("RetornaUsuario", new object[] {
                        Emp,
                        Login1,
                        Senha,
                        EmailUsuario});
            return ((ServiceResultOfWSUsuario)(results[0]));
        }
        
        public void RetornaUsuarioAsync(string Emp, string Login1, string Senha, string EmailUsuario) {
            this.RetornaUsuarioAsync(Emp, Login1, Senha, EmailUsuario, null);
        }
        
        public void RetornaUsuarioAsync(string Emp, string Login1, string Senha, string EmailUsuario, object userState) {
            if ((this.RetornaUsuarioOperationCompleted == null)) {
                this.RetornaUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetornaUsuarioOperationCompleted);
            }
            this.InvokeAsync("RetornaUsuario", new object[] {
                        Emp,
                        Login1,
                        Senha,
                        EmailUsuario}, this.RetornaUsuarioOperationCompleted, userState);
        }
        
        private void OnRetornaUsuarioOperationCompleted(object arg) {
            if ((this.RetornaUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetornaUsuarioCompleted(this, new RetornaUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RedefineSenha", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResultOfBoolean RedefineSenha(string Emp, [System.Xml.Serialization.XmlElementAttribute("Login")] string Login1, string Senha, int IdUsuario, string NovaSenha, int IdTipoPortal) {
            object[] results = this.Invoke("RedefineSenha", new object[] {
                        Emp,
                        Login1,
                        Senha,
                        IdUsuario,
                        NovaSenha,
                        IdTipoPortal});
            return ((ServiceResultOfBoolean)(results[0]));
        }
        
        public void RedefineSenhaAsync(string Emp, string Login1, string Senha, int IdUsuario, string NovaSenha, int IdTipoPortal) {
            this.RedefineSenhaAsync(Emp, Login1, Senha, IdUsuario, NovaSenha, IdTipoPortal, null);
        }
        
        public void RedefineSenhaAsync(string Emp, string Login1, string Senha, int IdUsuario, string NovaSenha, int IdTipoPortal, object userState) {
            if ((this.RedefineSenhaOperationCompleted == null)) {
                this.RedefineSenhaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRedefineSenhaOperationCompleted);
            }
            this.InvokeAsync("RedefineSenha", new object[] {
                        Emp,
                        Login1,
                        Senha,
                        IdUsuario,
                        NovaSenha,
                        IdTipoPortal}, this.RedefineSenhaOperationCompleted, userState);
        }
        
        private void OnRedefineSenhaOperationCompleted(object arg) {
            if ((this.RedefineSenhaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RedefineSenhaCompleted(this, new RedefineSenhaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
