// Rest of the proxy that the service reference generated: the data classes that the proxy's
// methods name (members only where the program reads them) and the completion types of the
// asynchronous calls.
namespace Quamevik.ConversorPadrao.Application.WsVeiculoTelvoTra {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class Veiculo {
        /// <summary>
        /// A new Veiculo starts with both ids at 0, every string null and IsAtivo false. The
        /// XmlSerializer maps these public read-write properties to and from the service's XML.
        /// </summary>
        public int IdVeiculoTelvotra { get; set; }
        public int IdClienteTelvotra { get; set; }
        public string Placa { get; set; }
        public string Identificacao { get; set; }
        public string Ano { get; set; }
        public string Cor { get; set; }
        public string Renavam { get; set; }
        public string Chassi { get; set; }
        /// <summary>
        /// As a plain bool it has no unset state, so a Veiculo that never had it assigned reads as
        /// inactive.
        /// </summary>
        public bool IsAtivo { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class FabricanteVeiculo {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class ModeloVeiculo {
    }

    /// <summary>
    /// Handlers of this kind get only Error, Cancelled and UserState from AsyncCompletedEventArgs,
    /// since there is no result to carry; the same holds for every delegate below that takes the
    /// base type.
    /// </summary>
    public delegate void EditarIdVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Handlers receive ListaVeiculoCompletedEventArgs, whose Result yields the Veiculo array of
    /// the reply.
    /// </summary>
    public delegate void ListaVeiculoCompletedEventHandler(object sender, ListaVeiculoCompletedEventArgs e);

    public partial class ListaVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Untyped values of the reply; only element 0 is read, by Result. The field is readonly,
        /// so it is fixed once the constructor runs.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal, so only code in this assembly creates these args. The exception, cancelled
        /// flag and userState go to the base class, which exposes them as Error, Cancelled and
        /// UserState.
        /// </summary>
        internal ListaVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Read this only after checking Error and Cancelled, or inside a try: the getter throws
        /// instead of returning when the call failed or was cancelled.
        /// </summary>
        public Veiculo[] Result {
            get {
                // Throws a TargetInvocationException wrapping Error when the call failed, or an
                // InvalidOperationException when it was cancelled; otherwise it returns, and the
                // result is read.
                this.RaiseExceptionIfNecessary();
                // A null element yields a null Result, which callers must tolerate; an element of
                // any other type throws InvalidCastException.
                return ((Veiculo[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Same contract as ListaVeiculoCompletedEventHandler, with its own args type.
    /// </summary>
    public delegate void ListaVeiculoPaginadaCompletedEventHandler(object sender, ListaVeiculoPaginadaCompletedEventArgs e);

    public partial class ListaVeiculoPaginadaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaVeiculoPaginadaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Same checks and cast as ListaVeiculoCompletedEventArgs.Result: throws on error or
        /// cancel, and otherwise returns element 0 as Veiculo[].
        /// </summary>
        public Veiculo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Veiculo[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Another listing completion with the same Veiculo[] result contract.
    /// </summary>
    public delegate void ListaVeiculoSemSincronismoCompletedEventHandler(object sender, ListaVeiculoSemSincronismoCompletedEventArgs e);

    public partial class ListaVeiculoSemSincronismoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaVeiculoSemSincronismoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Throws on error or cancel, and otherwise returns element 0 cast to Veiculo[].
        /// </summary>
        public Veiculo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Veiculo[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Another completion whose handlers receive a Veiculo[] through Result.
    /// </summary>
    public delegate void ListaVeiculoPorClienteCompletedEventHandler(object sender, ListaVeiculoPorClienteCompletedEventArgs e);

    public partial class ListaVeiculoPorClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaVeiculoPorClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Same error and cancel checks before the Veiculo[] cast of element 0.
        /// </summary>
        public Veiculo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Veiculo[])(this.results[0]));
            }
        }
    }

    public delegate void CadastraOuAlteraVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CadastraVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AtualizaVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DesativaVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AtivaVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Handlers receive a FabricanteVeiculo array through Result. That class declares no members in
    /// this code, so only the count and identity of the elements are usable.
    /// </summary>
    public delegate void ListaFabricanteVeiculoCompletedEventHandler(object sender, ListaFabricanteVeiculoCompletedEventArgs e);

    public partial class ListaFabricanteVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaFabricanteVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Throws on error or cancel, and otherwise returns element 0 cast to FabricanteVeiculo[].
        /// </summary>
        public FabricanteVeiculo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FabricanteVeiculo[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Unlike the listing completions, these args carry a single int as Result.
    /// </summary>
    public delegate void CadastraFabricanteVeiculoCompletedEventHandler(object sender, CadastraFabricanteVeiculoCompletedEventArgs e);

    public partial class CadastraFabricanteVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CadastraFabricanteVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Result is an int, so unlike the array results it can never be null.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing: element 0 must be a boxed int. Null throws NullReferenceException, and
                // any other type, even a boxed long, throws InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void AtualizaFabricanteVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveFabricanteVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ListaModeloVeiculoCompletedEventHandler(object sender, ListaModeloVeiculoCompletedEventArgs e);

    public partial class ListaModeloVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaModeloVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Throws on error or cancel, and otherwise returns element 0 cast to ModeloVeiculo[].
        /// </summary>
        public ModeloVeiculo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ModeloVeiculo[])(this.results[0]));
            }
        }
    }

    public delegate void CadastraModeloVeiculoCompletedEventHandler(object sender, CadastraModeloVeiculoCompletedEventArgs e);

    public partial class CadastraModeloVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CadastraModeloVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Same int contract as CadastraFabricanteVeiculoCompletedEventArgs.Result.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 must be a boxed int, or the unboxing throws.
                return ((int)(this.results[0]));
            }
        }
    }

    public delegate void AtualizaModeloVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveModeloVeiculoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
