namespace Quamevik.ConversorPadrao.Application.WsRastreadorTelvoTra {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSRastreadorSoap", Namespace="http://GSMMX.WebService/")]
    public class WSRastreador : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback EditarIdRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaRastreadorPaginadaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaRastreadorSemSincronismoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaEntradasRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaSaidasRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaTelemetriasRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtualizaRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaRastreadorPorVeiculoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CadastraOuAlteraRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRastreadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaProtocolosOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListaModelosOperationCompleted;
        
        private System.Threading.SendOrPostCallback AtivaSaidaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConsultaStatusEnvioComandoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetornaGatewayRastreadorOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WSRastreador() {
            this.Url = global::Quamevik.ConversorPadrao.Application.Properties.Settings.Default.Quamevik_ConversorPadrao_Application_WsRastreadorTelvoTra_WSRastreador;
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
        
        public event EditarIdRastreadorCompletedEventHandler EditarIdRastreadorCompleted;
        
        public event ListaRastreadorCompletedEventHandler ListaRastreadorCompleted;
        
        public event ListaRastreadorPaginadaCompletedEventHandler ListaRastreadorPaginadaCompleted;
        
        public event ListaRastreadorSemSincronismoCompletedEventHandler ListaRastreadorSemSincronismoCompleted;
        
        public event ListaEntradasRastreadorCompletedEventHandler ListaEntradasRastreadorCompleted;
        
        public event ListaSaidasRastreadorCompletedEventHandler ListaSaidasRastreadorCompleted;
        
        public event ListaTelemetriasRastreadorCompletedEventHandler ListaTelemetriasRastreadorCompleted;
        
        public event CadastraRastreadorCompletedEventHandler CadastraRastreadorCompleted;
        
        public event AtualizaRastreadorCompletedEventHandler AtualizaRastreadorCompleted;
        
        public event ListaRastreadorPorVeiculoCompletedEventHandler ListaRastreadorPorVeiculoCompleted;
        
        public event CadastraOuAlteraRastreadorCompletedEventHandler CadastraOuAlteraRastreadorCompleted;
        
        public event RemoveRastreadorCompletedEventHandler RemoveRastreadorCompleted;
        
        public event ListaProtocolosCompletedEventHandler ListaProtocolosCompleted;
        
        public event ListaModelosCompletedEventHandler ListaModelosCompleted;
        
        public event AtivaSaidaCompletedEventHandler AtivaSaidaCompleted;
        
        public event ConsultaStatusEnvioComandoCompletedEventHandler ConsultaStatusEnvioComandoCompleted;
        
        public event RetornaGatewayRastreadorCompletedEventHandler RetornaGatewayRastreadorCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/EditarIdRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EditarIdRastreador(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            this.Invoke("EditarIdRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp});
        }
        
        public void EditarIdRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            this.EditarIdRastreadorAsync(IdRastreadorTelvotra, IdRastreador, Login, Senha, Emp, null);
        }
        
        public void EditarIdRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.EditarIdRastreadorOperationCompleted == null)) {
                this.EditarIdRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditarIdRastreadorOperationCompleted);
            }
            this.InvokeAsync("EditarIdRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp}, this.EditarIdRastreadorOperationCompleted, userState);
        }
        
        private void OnEditarIdRastreadorOperationCompleted(object arg) {
            if ((this.EditarIdRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditarIdRastreadorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rastreador[] ListaRastreador(string Identificacao, int IdModeloRastreador, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaRastreador", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        Login,
                        Senha,
                        Emp});
            return ((Rastreador[])(results[0]));
        }
        
        public void ListaRastreadorAsync(string Identificacao, int IdModeloRastreador, string Login, string Senha, string Emp) {
            this.ListaRastreadorAsync(Identificacao, IdModeloRastreador, Login, Senha, Emp, null);
        }
        
        public void ListaRastreadorAsync(string Identificacao, int IdModeloRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaRastreadorOperationCompleted == null)) {
                this.ListaRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaRastreadorOperationCompleted);
            }
            this.InvokeAsync("ListaRastreador", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        Login,
                        Senha,
                        Emp}, this.ListaRastreadorOperationCompleted, userState);
        }
        
        private void OnListaRastreadorOperationCompleted(object arg) {
            if ((this.ListaRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaRastreadorCompleted(this, new ListaRastreadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaRastreadorPaginada", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rastreador[] ListaRastreadorPaginada(string Identificacao, int IdModeloRastreador, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaRastreadorPaginada", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp});
            return ((Rastreador[])(results[0]));
        }
        
        public void ListaRastreadorPaginadaAsync(string Identificacao, int IdModeloRastreador, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            this.ListaRastreadorPaginadaAsync(Identificacao, IdModeloRastreador, NumeroPagina, RegistrosPorPagina, Login, Senha, Emp, null);
        }
        
        public void ListaRastreadorPaginadaAsync(string Identificacao, int IdModeloRastreador, int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaRastreadorPaginadaOperationCompleted == null)) {
                this.ListaRastreadorPaginadaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaRastreadorPaginadaOperationCompleted);
            }
            this.InvokeAsync("ListaRastreadorPaginada", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp}, this.ListaRastreadorPaginadaOperationCompleted, userState);
        }
        
        private void OnListaRastreadorPaginadaOperationCompleted(object arg) {
            if ((this.ListaRastreadorPaginadaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaRastreadorPaginadaCompleted(this, new ListaRastreadorPaginadaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaRastreadorSemSincronismo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rastreador[] ListaRastreadorSemSincronismo(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaRastreadorSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp});
            return ((Rastreador[])(results[0]));
        }
        
        public void ListaRastreadorSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp) {
            this.ListaRastreadorSemSincronismoAsync(NumeroPagina, RegistrosPorPagina, Login, Senha, Emp, null);
        }
        
        public void ListaRastreadorSemSincronismoAsync(int NumeroPagina, int RegistrosPorPagina, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaRastreadorSemSincronismoOperationCompleted == null)) {
                this.ListaRastreadorSemSincronismoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaRastreadorSemSincronismoOperationCompleted);
            }
            this.InvokeAsync("ListaRastreadorSemSincronismo", new object[] {
                        NumeroPagina,
                        RegistrosPorPagina,
                        Login,
                        Senha,
                        Emp}, this.ListaRastreadorSemSincronismoOperationCompleted, userState);
        }
        
        private void OnListaRastreadorSemSincronismoOperationCompleted(object arg) {
            if ((this.ListaRastreadorSemSincronismoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaRastreadorSemSincronismoCompleted(this, new ListaRastreadorSemSincronismoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaEntradasRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ListaEntradasRastreador(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaEntradasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp});
            return ((string[])(results[0]));
        }
        
        public void ListaEntradasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            this.ListaEntradasRastreadorAsync(IdRastreadorTelvotra, IdRastreador, Login, Senha, Emp, null);
        }
        
        public void ListaEntradasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaEntradasRastreadorOperationCompleted == null)) {
                this.ListaEntradasRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaEntradasRastreadorOperationCompleted);
            }
            this.InvokeAsync("ListaEntradasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp}, this.ListaEntradasRastreadorOperationCompleted, userState);
        }
        
        private void OnListaEntradasRastreadorOperationCompleted(object arg) {
            if ((this.ListaEntradasRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaEntradasRastreadorCompleted(this, new ListaEntradasRastreadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaSaidasRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ListaSaidasRastreador(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaSaidasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp});
            return ((string[])(results[0]));
        }
        
        public void ListaSaidasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            this.ListaSaidasRastreadorAsync(IdRastreadorTelvotra, IdRastreador, Login, Senha, Emp, null);
        }
        
        public void ListaSaidasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaSaidasRastreadorOperationCompleted == null)) {
                this.ListaSaidasRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaSaidasRastreadorOperationCompleted);
            }
            this.InvokeAsync("ListaSaidasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp}, this.ListaSaidasRastreadorOperationCompleted, userState);
        }
        
        private void OnListaSaidasRastreadorOperationCompleted(object arg) {
            if ((this.ListaSaidasRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaSaidasRastreadorCompleted(this, new ListaSaidasRastreadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaTelemetriasRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] ListaTelemetriasRastreador(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaTelemetriasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp});
            return ((string[])(results[0]));
        }
        
        public void ListaTelemetriasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp) {
            this.ListaTelemetriasRastreadorAsync(IdRastreadorTelvotra, IdRastreador, Login, Senha, Emp, null);
        }
        
        public void ListaTelemetriasRastreadorAsync(string IdRastreadorTelvotra, string IdRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaTelemetriasRastreadorOperationCompleted == null)) {
                this.ListaTelemetriasRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaTelemetriasRastreadorOperationCompleted);
            }
            this.InvokeAsync("ListaTelemetriasRastreador", new object[] {
                        IdRastreadorTelvotra,
                        IdRastreador,
                        Login,
                        Senha,
                        Emp}, this.ListaTelemetriasRastreadorOperationCompleted, userState);
        }
        
        private void OnListaTelemetriasRastreadorOperationCompleted(object arg) {
            if ((this.ListaTelemetriasRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaTelemetriasRastreadorCompleted(this, new ListaTelemetriasRastreadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraRastreador(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.Invoke("CadastraRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp});
        }
        
        public void CadastraRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.CadastraRastreadorAsync(ParamRastreador, Login, Senha, Emp, null);
        }
        
        public void CadastraRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraRastreadorOperationCompleted == null)) {
                this.CadastraRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraRastreadorOperationCompleted);
            }
            this.InvokeAsync("CadastraRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp}, this.CadastraRastreadorOperationCompleted, userState);
        }
        
        private void OnCadastraRastreadorOperationCompleted(object arg) {
            if ((this.CadastraRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraRastreadorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtualizaRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AtualizaRastreador(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.Invoke("AtualizaRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp});
        }
        
        public void AtualizaRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.AtualizaRastreadorAsync(ParamRastreador, Login, Senha, Emp, null);
        }
        
        public void AtualizaRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.AtualizaRastreadorOperationCompleted == null)) {
                this.AtualizaRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtualizaRastreadorOperationCompleted);
            }
            this.InvokeAsync("AtualizaRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp}, this.AtualizaRastreadorOperationCompleted, userState);
        }
        
        private void OnAtualizaRastreadorOperationCompleted(object arg) {
            if ((this.AtualizaRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtualizaRastreadorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaRastreadorPorVeiculo", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rastreador[] ListaRastreadorPorVeiculo(string Identificacao, int IdModeloRastreador, int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaRastreadorPorVeiculo", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        IdVeiculoTelvotra,
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp});
            return ((Rastreador[])(results[0]));
        }
        
        public void ListaRastreadorPorVeiculoAsync(string Identificacao, int IdModeloRastreador, int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp) {
            this.ListaRastreadorPorVeiculoAsync(Identificacao, IdModeloRastreador, IdVeiculoTelvotra, IdVeiculo, Login, Senha, Emp, null);
        }
        
        public void ListaRastreadorPorVeiculoAsync(string Identificacao, int IdModeloRastreador, int IdVeiculoTelvotra, int IdVeiculo, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaRastreadorPorVeiculoOperationCompleted == null)) {
                this.ListaRastreadorPorVeiculoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaRastreadorPorVeiculoOperationCompleted);
            }
            this.InvokeAsync("ListaRastreadorPorVeiculo", new object[] {
                        Identificacao,
                        IdModeloRastreador,
                        IdVeiculoTelvotra,
                        IdVeiculo,
                        Login,
                        Senha,
                        Emp}, this.ListaRastreadorPorVeiculoOperationCompleted, userState);
        }
        
        private void OnListaRastreadorPorVeiculoOperationCompleted(object arg) {
            if ((this.ListaRastreadorPorVeiculoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaRastreadorPorVeiculoCompleted(this, new ListaRastreadorPorVeiculoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/CadastraOuAlteraRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CadastraOuAlteraRastreador(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.Invoke("CadastraOuAlteraRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp});
        }
        
        public void CadastraOuAlteraRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp) {
            this.CadastraOuAlteraRastreadorAsync(ParamRastreador, Login, Senha, Emp, null);
        }
        
        public void CadastraOuAlteraRastreadorAsync(Rastreador ParamRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.CadastraOuAlteraRastreadorOperationCompleted == null)) {
                this.CadastraOuAlteraRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCadastraOuAlteraRastreadorOperationCompleted);
            }
            this.InvokeAsync("CadastraOuAlteraRastreador", new object[] {
                        ParamRastreador,
                        Login,
                        Senha,
                        Emp}, this.CadastraOuAlteraRastreadorOperationCompleted, userState);
        }
        
        private void OnCadastraOuAlteraRastreadorOperationCompleted(object arg) {
            if ((this.CadastraOuAlteraRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CadastraOuAlteraRastreadorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RemoveRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveRastreador(string IdRastreadorERP, string Login, string Senha, string Emp) {
            this.Invoke("RemoveRastreador", new object[] {
                        IdRastreadorERP,
                        Login,
                        Senha,
                        Emp});
        }
        
        public void RemoveRastreadorAsync(string IdRastreadorERP, string Login, string Senha, string Emp) {
            this.RemoveRastreadorAsync(IdRastreadorERP, Login, Senha, Emp, null);
        }
        
        public void RemoveRastreadorAsync(string IdRastreadorERP, string Login, string Senha, string Emp, object userState) {
            if ((this.RemoveRastreadorOperationCompleted == null)) {
                this.RemoveRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveRastreadorOperationCompleted);
            }
            this.InvokeAsync("RemoveRastreador", new object[] {
                        IdRastreadorERP,
                        Login,
                        Senha,
                        Emp}, this.RemoveRastreadorOperationCompleted, userState);
        }
        
        private void OnRemoveRastreadorOperationCompleted(object arg) {
            if ((this.RemoveRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveRastreadorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaProtocolos", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Protocolo[] ListaProtocolos(string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaProtocolos", new object[] {
                        Login,
                        Senha,
                        Emp});
            return ((Protocolo[])(results[0]));
        }
        
        public void ListaProtocolosAsync(string Login, string Senha, string Emp) {
            this.ListaProtocolosAsync(Login, Senha, Emp, null);
        }
        
        public void ListaProtocolosAsync(string Login, string Senha, string Emp, object userState) {
            if ((this.ListaProtocolosOperationCompleted == null)) {
                this.ListaProtocolosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaProtocolosOperationCompleted);
            }
            this.InvokeAsync("ListaProtocolos", new object[] {
                        Login,
                        Senha,
                        Emp}, this.ListaProtocolosOperationCompleted, userState);
        }
        
        private void OnListaProtocolosOperationCompleted(object arg) {
            if ((this.ListaProtocolosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaProtocolosCompleted(this, new ListaProtocolosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ListaModelos", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ModeloRastreador[] ListaModelos(int IdProtocolo, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ListaModelos", new object[] {
                        IdProtocolo,
                        Login,
                        Senha,
                        Emp});
            return ((ModeloRastreador[])(results[0]));
        }
        
        public void ListaModelosAsync(int IdProtocolo, string Login, string Senha, string Emp) {
            this.ListaModelosAsync(IdProtocolo, Login, Senha, Emp, null);
        }
        
        public void ListaModelosAsync(int IdProtocolo, string Login, string Senha, string Emp, object userState) {
            if ((this.ListaModelosOperationCompleted == null)) {
                this.ListaModelosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListaModelosOperationCompleted);
            }
            this.InvokeAsync("ListaModelos", new object[] {
                        IdProtocolo,
                        Login,
                        Senha,
                        Emp}, this.ListaModelosOperationCompleted, userState);
        }
        
        private void OnListaModelosOperationCompleted(object arg) {
            if ((this.ListaModelosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListaModelosCompleted(this, new ListaModelosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/AtivaSaida", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AtivaSaida(string IdRastreador, int IdModeloRastreador, int Saida, bool Ativar, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("AtivaSaida", new object[] {
                        IdRastreador,
                        IdModeloRastreador,
                        Saida,
                        Ativar,
                        Login,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        public void AtivaSaidaAsync(string IdRastreador, int IdModeloRastreador, int Saida, bool Ativar, string Login, string Senha, string Emp) {
            this.AtivaSaidaAsync(IdRastreador, IdModeloRastreador, Saida, Ativar, Login, Senha, Emp, null);
        }
        
        public void AtivaSaidaAsync(string IdRastreador, int IdModeloRastreador, int Saida, bool Ativar, string Login, string Senha, string Emp, object userState) {
            if ((this.AtivaSaidaOperationCompleted == null)) {
                this.AtivaSaidaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAtivaSaidaOperationCompleted);
            }
            this.InvokeAsync("AtivaSaida", new object[] {
                        IdRastreador,
                        IdModeloRastreador,
                        Saida,
                        Ativar,
                        Login,
                        Senha,
                        Emp}, this.AtivaSaidaOperationCompleted, userState);
        }
        
        private void OnAtivaSaidaOperationCompleted(object arg) {
            if ((this.AtivaSaidaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AtivaSaidaCompleted(this, new AtivaSaidaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/ConsultaStatusEnvioComando", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ConsultaStatusEnvioComando(int IdComandoLog, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("ConsultaStatusEnvioComando", new object[] {
                        IdComandoLog,
                        Login,
                        Senha,
                        Emp});
            return ((int)(results[0]));
        }
        
        public void ConsultaStatusEnvioComandoAsync(int IdComandoLog, string Login, string Senha, string Emp) {
            this.ConsultaStatusEnvioComandoAsync(IdComandoLog, Login, Senha, Emp, null);
        }
        
        public void ConsultaStatusEnvioComandoAsync(int IdComandoLog, string Login, string Senha, string Emp, object userState) {
            if ((this.ConsultaStatusEnvioComandoOperationCompleted == null)) {
                this.ConsultaStatusEnvioComandoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConsultaStatusEnvioComandoOperationCompleted);
            }
            this.InvokeAsync("ConsultaStatusEnvioComando", new object[] {
                        IdComandoLog,
                        Login,
                        Senha,
                        Emp}, this.ConsultaStatusEnvioComandoOperationCompleted, userState);
        }
        
        private void OnConsultaStatusEnvioComandoOperationCompleted(object arg) {
            if ((this.ConsultaStatusEnvioComandoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConsultaStatusEnvioComandoCompleted(this, new ConsultaStatusEnvioComandoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://GSMMX.WebService/RetornaGatewayRastreador", RequestNamespace="http://GSMMX.WebService/", ResponseNamespace="http://GSMMX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Gateway RetornaGatewayRastreador(string IdRastreador, string Login, string Senha, string Emp) {
            object[] results = this.Invoke("RetornaGatewayRastreador", new object[] {
                        IdRastreador,
                        Login,
                        Senha,
                        Emp});
            return ((Gateway)(results[0]));
        }
        
        public void RetornaGatewayRastreadorAsync(string IdRastreador, string Login, string Senha, string Emp) {
            this.RetornaGatewayRastreadorAsync(IdRastreador, Login, Senha, Emp, null);
        }
        
        public void RetornaGatewayRastreadorAsync(string IdRastreador, string Login, string Senha, string Emp, object userState) {
            if ((this.RetornaGatewayRastreadorOperationCompleted == null)) {
                this.RetornaGatewayRastreadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetornaGatewayRastreadorOperationCompleted);
            }
            this.InvokeAsync("RetornaGatewayRastreador", new object[] {
                        IdRastreador,
                        Login,
                        Senha,
                        Emp}, this.RetornaGatewayRastreadorOperationCompleted, userState);
        }
        
        private void OnRetornaGatewayRastreadorOperationCompleted(object arg) {
            if ((this.RetornaGatewayRastreadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetornaGatewayRastreadorCompleted(this, new RetornaGatewayRastreadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
