namespace Quamevik.ConversorPadrao.Application.WsVeiculoTelvoTra {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSVeiculoSoap", Namespace="http://GSMMX.WebService/")]
    public class WSVeiculo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback EditarIdVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaVeiculoPaginadaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaVeiculoSemSincronismoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaVeiculoPorClienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraOuAlteraVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DesativaVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtivaVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaFabricanteVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraFabricanteVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaFabricanteVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFabricanteVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaModeloVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraModeloVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaModeloVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveModeloVeiculoOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSVeiculo() {
            this.Url = global::Quamevik.ConversorPadrao.Application.Properties.Settings.Default.Quamevik_ConversorPadrao_Application_WsVeiculoTelvoTra_WSVeiculo;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event EditarIdVeiculoCompletedEventHandler EditarIdVeiculoCompleted;
        
        /// <remarks/>
        public event ListaVeiculoCompletedEventHandler ListaVeiculoCompleted;
        
        /// <remarks/>
        public event ListaVeiculoPaginadaCompletedEventHandler ListaVeiculoPaginadaCompleted;
        
        /// <remarks/>
        public event ListaVeiculoSemSincronismoCompletedEventHandler ListaVeiculoSemSincronismoCompleted;
        
        /// <remarks/>
        public event ListaVeiculoPorClienteCompletedEventHandler ListaVeiculoPorClienteCompleted;
        
        /// <remarks/>
        public event CadastraOuAlteraVeiculoCompletedEventHandler CadastraOuAlteraVeiculoCompleted;
        
        /// <remarks/>
        public event CadastraVeiculoCompletedEventHandler CadastraVeiculoCompleted;
        
        /// <remarks/>
        public event AtualizaVeiculoCompletedEventHandler AtualizaVeiculoCompleted;
        
        /// <remarks/>
        public event RemoveVeiculoCompletedEventHandler RemoveVeiculoCompleted;
        
        /// <remarks/>
        public event DesativaVeiculoCompletedEventHandler DesativaVeiculoCompleted;
        
        /// <remarks/>
        public event AtivaVeiculoCompletedEventHandler AtivaVeiculoCompleted;
        
        /// <remarks/>
        public event ListaFabricanteVeiculoCompletedEventHandler ListaFabricanteVeiculoCompleted;
        
        /// <remarks/>
        public event CadastraFabricanteVeiculoCompletedEventHandler CadastraFabricanteVeiculoCompleted;
        
        /// <remarks/>
        public event AtualizaFabricanteVeiculoCompletedEventHandler AtualizaFabricanteVeiculoCompleted;
        
        /// <remarks/>
        public event RemoveFabricanteVeiculoCompletedEventHandler RemoveFabricanteVeiculoCompleted;
        
        /// <remarks/>
        public event ListaModeloVeiculoCompletedEventHandler ListaModeloVeiculoCompleted;
        
        /// <remarks/>
        public event CadastraModeloVeiculoCompletedEventHandler CadastraModeloVeiculoCompleted;
        
        /// <remarks/>
        public event AtualizaModeloVeiculoCompletedEventHandler AtualizaModeloVeiculoCompleted;
        
        /// <remarks/>
        public event RemoveModeloVeiculoCompletedEventHandler RemoveModeloVeiculoCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/EditarIdVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EditarIdVeiculo(int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("EditarIdVeiculo", new object[] {
                        IdVeiculoTelvotra,
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void EditarIdVeiculoAsync(int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp) {
            this.EditarIdVeiculoAsync(IdVeiculoTelvotra, IdVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void EditarIdVeiculoAsync(int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.EditarIdVeiculoOperationCompleted == null)) {
                this.EditarIdVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditarIdVeiculoOperationCompleted);
            }
            this.InvokeAsync("EditarIdVeiculo", new object[] {
                        IdVeiculoTelvotra,
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp}, this.EditarIdVeiculoOperationCompleted, userState);
        }
        
        private void OnEditarIdVeiculoOperationCompleted(object arg) {
            if ((this.EditarIdVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditarIdVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Veiculo[] ListaVeiculo(string Placa, string Identificacao, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaVeiculo", new object[] {
                        Placa,
                        Identificacao,
                        Login,
                        Senha,
                        Emp});
            return ((Veiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaVeiculoAsync(string Placa, string Identificacao, string Login, string Senha, string Emp) {
            this.ListaVeiculoAsync(Placa, Identificacao, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaVeiculoAsync(string Placa, string Identificacao, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaVeiculoOperationCompleted == null)) {
                this.ListaVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaVeiculoOperationCompleted);
            }
            this.InvokeAsync("ListaVeiculo", new object[] {
                        Placa,
                        Identificacao,
                        Login,
                        Senha,
                        Emp}, this.ListaVeiculoOperationCompleted, userState);
        }
        
        private void OnListaVeiculoOperationCompleted(object arg) {
            if ((this.ListaVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaVeiculoCompleted(this, new ListaVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaVeiculoPaginada", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Veiculo[] ListaVeiculoPaginada(string Placa, string Identificacao, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaVeiculoPaginada", new object[] {
                        Placa,
                        Identificacao,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp});
            return ((Veiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaVeiculoPaginadaAsync(string Placa, string Identificacao, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            this.ListaVeiculoPaginadaAsync(Placa, Identificacao, NumeroPagina, RegistrosPorPagina, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaVeiculoPaginadaAsync(string Placa, string Identificacao, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaVeiculoPaginadaOperationCompleted == null)) {
                this.ListaVeiculoPaginadaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaVeiculoPaginadaOperationCompleted);
            }
            this.InvokeAsync("ListaVeiculoPaginada", new object[] {
                        Placa,
                        Identificacao,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp}, this.ListaVeiculoPaginadaOperationCompleted, userState);
        }
        
        private void OnListaVeiculoPaginadaOperationCompleted(object arg) {
            if ((this.ListaVeiculoPaginadaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaVeiculoPaginadaCompleted(this, new ListaVeiculoPaginadaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaVeiculoSemSincronismo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Veiculo[] ListaVeiculoSemSincronismo(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaVeiculoSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp});
            return ((Veiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaVeiculoSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            this.ListaVeiculoSemSincronismoAsync(NumeroPagina, RegistrosPorPagina, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaVeiculoSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaVeiculoSemSincronismoOperationCompleted == null)) {
                this.ListaVeiculoSemSincronismoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaVeiculoSemSincronismoOperationCompleted);
            }
            this.InvokeAsync("ListaVeiculoSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp}, this.ListaVeiculoSemSincronismoOperationCompleted, userState);
        }
        
        private void OnListaVeiculoSemSincronismoOperationCompleted(object arg) {
            if ((this.ListaVeiculoSemSincronismoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaVeiculoSemSincronismoCompleted(this, new ListaVeiculoSemSincronismoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaVeiculoPorCliente", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Veiculo[] ListaVeiculoPorCliente(string Placa, string Identificacao, int IdClienteTelvotra, int IdCliente, string CodigoCliente, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaVeiculoPorCliente", new object[] {
                        Placa,
                        Identificacao,
                        IdClienteTelvotra,
                        IdCliente,
                        CodigoCliente,
                        Login,
                        Senha,
                        Emp});
            return ((Veiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaVeiculoPorClienteAsync(string Placa, string Identificacao, int IdClienteTelvotra, int IdCliente, string CodigoCliente, string Login, string Senha, string Emp) {
            this.ListaVeiculoPorClienteAsync(Placa, Identificacao, IdClienteTelvotra, IdCliente, CodigoCliente, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaVeiculoPorClienteAsync(string Placa, string Identificacao, int IdClienteTelvotra, int IdCliente, string CodigoCliente, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaVeiculoPorClienteOperationCompleted == null)) {
                this.ListaVeiculoPorClienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaVeiculoPorClienteOperationCompleted);
            }
            this.InvokeAsync("ListaVeiculoPorCliente", new object[] {
                        Placa,
                        Identificacao,
                        IdClienteTelvotra,
                        IdCliente,
                        CodigoCliente,
                        Login,
                        Senha,
                        Emp}, this.ListaVeiculoPorClienteOperationCompleted, userState);
        }
        
        private void OnListaVeiculoPorClienteOperationCompleted(object arg) {
            if ((this.ListaVeiculoPorClienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaVeiculoPorClienteCompleted(this, new ListaVeiculoPorClienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraOuAlteraVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraOuAlteraVeiculo(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("CadastraOuAlteraVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void CadastraOuAlteraVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.CadastraOuAlteraVeiculoAsync(ParamVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void CadastraOuAlteraVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraOuAlteraVeiculoOperationCompleted == null)) {
                this.CadastraOuAlteraVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraOuAlteraVeiculoOperationCompleted);
            }
            this.InvokeAsync("CadastraOuAlteraVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp}, this.CadastraOuAlteraVeiculoOperationCompleted, userState);
        }
        
        private void OnCadastraOuAlteraVeiculoOperationCompleted(object arg) {
            if ((this.CadastraOuAlteraVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraOuAlteraVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraVeiculo(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("CadastraVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void CadastraVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.CadastraVeiculoAsync(ParamVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void CadastraVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraVeiculoOperationCompleted == null)) {
                this.CadastraVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraVeiculoOperationCompleted);
            }
            this.InvokeAsync("CadastraVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp}, this.CadastraVeiculoOperationCompleted, userState);
        }
        
        private void OnCadastraVeiculoOperationCompleted(object arg) {
            if ((this.CadastraVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaVeiculo(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("AtualizaVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void AtualizaVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp) {
            this.AtualizaVeiculoAsync(ParamVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void AtualizaVeiculoAsync(Veiculo ParamVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.AtualizaVeiculoOperationCompleted == null)) {
                this.AtualizaVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaVeiculoOperationCompleted);
            }
            this.InvokeAsync("AtualizaVeiculo", new object[] {
                        ParamVeiculo,
                        Login,
                        Senha,
                        Emp}, this.AtualizaVeiculoOperationCompleted, userState);
        }
        
        private void OnAtualizaVeiculoOperationCompleted(object arg) {
            if ((this.AtualizaVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemoveVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveVeiculo(int IdVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("RemoveVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void RemoveVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp) {
            this.RemoveVeiculoAsync(IdVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void RemoveVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.RemoveVeiculoOperationCompleted == null)) {
                this.RemoveVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVeiculoOperationCompleted);
            }
            this.InvokeAsync("RemoveVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp}, this.RemoveVeiculoOperationCompleted, userState);
        }
        
        private void OnRemoveVeiculoOperationCompleted(object arg) {
            if ((this.RemoveVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/DesativaVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DesativaVeiculo(int IdVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("DesativaVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void DesativaVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp) {
            this.DesativaVeiculoAsync(IdVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void DesativaVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.DesativaVeiculoOperationCompleted == null)) {
                this.DesativaVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDesativaVeiculoOperationCompleted);
            }
            this.InvokeAsync("DesativaVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp}, this.DesativaVeiculoOperationCompleted, userState);
        }
        
        private void OnDesativaVeiculoOperationCompleted(object arg) {
            if ((this.DesativaVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DesativaVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtivaVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtivaVeiculo(int IdVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("AtivaVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void AtivaVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp) {
            this.AtivaVeiculoAsync(IdVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void AtivaVeiculoAsync(int IdVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.AtivaVeiculoOperationCompleted == null)) {
                this.AtivaVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtivaVeiculoOperationCompleted);
            }
            this.InvokeAsync("AtivaVeiculo", new object[] {
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp}, this.AtivaVeiculoOperationCompleted, userState);
        }
        
        private void OnAtivaVeiculoOperationCompleted(object arg) {
            if ((this.AtivaVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtivaVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaFabricanteVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FabricanteVeiculo[] ListaFabricanteVeiculo(string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaFabricanteVeiculo", new object[] {
                        Login,
                        Senha,
                        Emp});
            return ((FabricanteVeiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaFabricanteVeiculoAsync(string Login, string Senha, string Emp) {
            this.ListaFabricanteVeiculoAsync(Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaFabricanteVeiculoAsync(string Login, string Senha, string Emp, object userState) {
            if ((this.ListaFabricanteVeiculoOperationCompleted == null)) {
                this.ListaFabricanteVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaFabricanteVeiculoOperationCompleted);
            }
            this.InvokeAsync("ListaFabricanteVeiculo", new object[] {
                        Login,
                        Senha,
                        Emp}, this.ListaFabricanteVeiculoOperationCompleted, userState);
        }
        
        private void OnListaFabricanteVeiculoOperationCompleted(object arg) {
            if ((this.ListaFabricanteVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaFabricanteVeiculoCompleted(this, new ListaFabricanteVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraFabricanteVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CadastraFabricanteVeiculo(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("CadastraFabricanteVeiculo", new object[] {
                        ParamFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CadastraFabricanteVeiculoAsync(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.CadastraFabricanteVeiculoAsync(ParamFabricanteVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void CadastraFabricanteVeiculoAsync(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraFabricanteVeiculoOperationCompleted == null)) {
                this.CadastraFabricanteVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraFabricanteVeiculoOperationCompleted);
            }
            this.InvokeAsync("CadastraFabricanteVeiculo", new object[] {
                        ParamFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp}, this.CadastraFabricanteVeiculoOperationCompleted, userState);
        }
        
        private void OnCadastraFabricanteVeiculoOperationCompleted(object arg) {
            if ((this.CadastraFabricanteVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraFabricanteVeiculoCompleted(this, new CadastraFabricanteVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaFabricanteVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaFabricanteVeiculo(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("AtualizaFabricanteVeiculo", new object[] {
                        ParamFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void AtualizaFabricanteVeiculoAsync(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.AtualizaFabricanteVeiculoAsync(ParamFabricanteVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void AtualizaFabricanteVeiculoAsync(FabricanteVeiculo ParamFabricanteVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.AtualizaFabricanteVeiculoOperationCompleted == null)) {
                this.AtualizaFabricanteVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaFabricanteVeiculoOperationCompleted);
            }
            this.InvokeAsync("AtualizaFabricanteVeiculo", new object[] {
                        ParamFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp}, this.AtualizaFabricanteVeiculoOperationCompleted, userState);
        }
        
        private void OnAtualizaFabricanteVeiculoOperationCompleted(object arg) {
            if ((this.AtualizaFabricanteVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaFabricanteVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemoveFabricanteVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveFabricanteVeiculo(int IdFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("RemoveFabricanteVeiculo", new object[] {
                        IdFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void RemoveFabricanteVeiculoAsync(int IdFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.RemoveFabricanteVeiculoAsync(IdFabricanteVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void RemoveFabricanteVeiculoAsync(int IdFabricanteVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.RemoveFabricanteVeiculoOperationCompleted == null)) {
                this.RemoveFabricanteVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFabricanteVeiculoOperationCompleted);
            }
            this.InvokeAsync("RemoveFabricanteVeiculo", new object[] {
                        IdFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp}, this.RemoveFabricanteVeiculoOperationCompleted, userState);
        }
        
        private void OnRemoveFabricanteVeiculoOperationCompleted(object arg) {
            if ((this.RemoveFabricanteVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveFabricanteVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaModeloVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ModeloVeiculo[] ListaModeloVeiculo(int IdFabricanteVeiculo, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaModeloVeiculo", new object[] {
                        IdFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp});
            return ((ModeloVeiculo[])(results[0]));
        }
        
        /// <remarks/>
        public void ListaModeloVeiculoAsync(int IdFabricanteVeiculo, string Login, string Senha, string Emp) {
            this.ListaModeloVeiculoAsync(IdFabricanteVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void ListaModeloVeiculoAsync(int IdFabricanteVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaModeloVeiculoOperationCompleted == null)) {
                this.ListaModeloVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaModeloVeiculoOperationCompleted);
            }
            this.InvokeAsync("ListaModeloVeiculo", new object[] {
                        IdFabricanteVeiculo,
                        Login,
                        Senha,
                        Emp}, this.ListaModeloVeiculoOperationCompleted, userState);
        }
        
        private void OnListaModeloVeiculoOperationCompleted(object arg) {
            if ((this.ListaModeloVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaModeloVeiculoCompleted(this, new ListaModeloVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraModeloVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CadastraModeloVeiculo(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("CadastraModeloVeiculo", new object[] {
                        ParamModeloVeiculo,
                        Login,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CadastraModeloVeiculoAsync(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp) {
            this.CadastraModeloVeiculoAsync(ParamModeloVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void CadastraModeloVeiculoAsync(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraModeloVeiculoOperationCompleted == null)) {
                this.CadastraModeloVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraModeloVeiculoOperationCompleted);
            }
            this.InvokeAsync("CadastraModeloVeiculo", new object[] {
                        ParamModeloVeiculo,
                        Login,
                        Senha,
                        Emp}, this.CadastraModeloVeiculoOperationCompleted, userState);
        }
        
        private void OnCadastraModeloVeiculoOperationCompleted(object arg) {
            if ((this.CadastraModeloVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraModeloVeiculoCompleted(this, new CadastraModeloVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaModeloVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaModeloVeiculo(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("AtualizaModeloVeiculo", new object[] {
                        ParamModeloVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void AtualizaModeloVeiculoAsync(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp) {
            this.AtualizaModeloVeiculoAsync(ParamModeloVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void AtualizaModeloVeiculoAsync(ModeloVeiculo ParamModeloVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.AtualizaModeloVeiculoOperationCompleted == null)) {
                this.AtualizaModeloVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaModeloVeiculoOperationCompleted);
            }
            this.InvokeAsync("AtualizaModeloVeiculo", new object[] {
                        ParamModeloVeiculo,
                        Login,
                        Senha,
                        Emp}, this.AtualizaModeloVeiculoOperationCompleted, userState);
        }
        
        private void OnAtualizaModeloVeiculoOperationCompleted(object arg) {
            if ((this.AtualizaModeloVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaModeloVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemoveModeloVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveModeloVeiculo(int IdModeloVeiculo, string Login, string Senha, string Emp) {
            this.Invoke("RemoveModeloVeiculo", new object[] {
                        IdModeloVeiculo,
                        Login,
                        Senha,
                        Emp});
        }
        
        /// <remarks/>
        public void RemoveModeloVeiculoAsync(int IdModeloVeiculo, string Login, string Senha, string Emp) {
            this.RemoveModeloVeiculoAsync(IdModeloVeiculo, Login, Senha, Emp, null);
        }
        
        /// <remarks/>
        public void RemoveModeloVeiculoAsync(int IdModeloVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.RemoveModeloVeiculoOperationCompleted == null)) {
                this.RemoveModeloVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveModeloVeiculoOperationCompleted);
            }
            this.InvokeAsync("RemoveModeloVeiculo", new object[] {
                        IdModeloVeiculo,
                        Login,
                        Senha,
                        Emp}, this.RemoveModeloVeiculoOperationCompleted, userState);
        }
        
        private void OnRemoveModeloVeiculoOperationCompleted(object arg) {
            if ((this.RemoveModeloVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveModeloVeiculoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
