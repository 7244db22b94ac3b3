// Rest of the proxy that the service reference generated: the data classes that the proxy's
// methods name (members only where the program reads them) and the completion types of the
// asynchronous calls.
namespace Quamevik.ConversorPadrao.Application.WsRastreadorTelvoTra {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class Rastreador {
        /// <summary>
        /// Held as a string, unlike the int ids that follow; an absent element leaves it null after
        /// XmlSerializer reads the reply.
        /// </summary>
        public string IdRastreadorTelvotra { get; set; }
        /// <summary>
        /// An int, so a reply without this element deserializes as 0 rather than null, and that 0
        /// cannot be told apart from a real zero.
        /// </summary>
        public int IdVeiculoTelvotra { get; set; }
        /// <summary>
        /// String from the service; null when the element is missing.
        /// </summary>
        public string IdentificacaoModulo { get; set; }
        /// <summary>
        /// Int id of the protocol; 0 when absent, like the other int ids here.
        /// </summary>
        public int IdProtocolo { get; set; }
        /// <summary>
        /// Same name and int type as ModeloRastreador.IdModeloRastreador, the value a ListaModelos
        /// result can be matched against.
        /// </summary>
        public int IdModeloRastreador { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class ModeloRastreador {
        /// <summary>
        /// Model id, paired with Descricao below; ListaModelos completions return arrays of this
        /// class.
        /// </summary>
        public int IdModeloRastreador { get; set; }
        /// <summary>
        /// Null if the reply omits it.
        /// </summary>
        public string Descricao { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class Gateway {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class Protocolo {
    }

    /// <summary>
    /// EditarIdRastreador completes without a result; check e.Error and e.Cancelled in the handler,
    /// since nothing else reports failure.
    /// </summary>
    public delegate void EditarIdRastreadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// ListaRastreador completion, wrapping a Rastreador array.
    /// </summary>
    public delegate void ListaRastreadorCompletedEventHandler(object sender, ListaRastreadorCompletedEventArgs e);

    public partial class ListaRastreadorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Return values of the call, kept by reference; only index 0 is read.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal constructor; error, cancellation and user state are stored by
        /// AsyncCompletedEventArgs.
        /// </summary>
        internal ListaRastreadorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Throws a TargetInvocationException around Error, or InvalidOperationException when
        /// cancelled, before casting; otherwise returns the array as stored, possibly null.
        /// </summary>
        public Rastreador[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Rastreador[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Paginated variant with the same Rastreador[] result type.
    /// </summary>
    public delegate void ListaRastreadorPaginadaCompletedEventHandler(object sender, ListaRastreadorPaginadaCompletedEventArgs e);

    public partial class ListaRastreadorPaginadaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// Same constructor contract as the other args types.
        /// </summary>
        internal ListaRastreadorPaginadaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public Rastreador[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Rastreador[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaRastreadorSemSincronismo completion, again a Rastreador array.
    /// </summary>
    public delegate void ListaRastreadorSemSincronismoCompletedEventHandler(object sender, ListaRastreadorSemSincronismoCompletedEventArgs e);

    public partial class ListaRastreadorSemSincronismoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaRastreadorSemSincronismoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Identical to the other Rastreador[] results: null passes through, failures throw first.
        /// </summary>
        public Rastreador[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Rastreador[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaEntradasRastreador completes with a string array rather than typed objects.
    /// </summary>
    public delegate void ListaEntradasRastreadorCompletedEventHandler(object sender, ListaEntradasRastreadorCompletedEventArgs e);

    public partial class ListaEntradasRastreadorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaEntradasRastreadorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Strings are passed through unparsed; a null slot gives a null array.
        /// </summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Same string[] shape as ListaEntradasRastreador.
    /// </summary>
    public delegate void ListaSaidasRastreadorCompletedEventHandler(object sender, ListaSaidasRastreadorCompletedEventArgs e);

    public partial class ListaSaidasRastreadorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaSaidasRastreadorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Each read re-runs the error check before returning the same array.
        /// </summary>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaTelemetriasRastreador, also a string array.
    /// </summary>
    public delegate void ListaTelemetriasRastreadorCompletedEventHandler(object sender, ListaTelemetriasRastreadorCompletedEventArgs e);

    public partial class ListaTelemetriasRastreadorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaTelemetriasRastreadorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Stores the raw results; the cast to string[] waits until Result is read.
            this.results = results;
        }

        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// CadastraRastreador and AtualizaRastreador complete with plain AsyncCompletedEventArgs, so
    /// success is Error null and Cancelled false.
    /// </summary>
    public delegate void CadastraRastreadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AtualizaRastreadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// ListaRastreadorPorVeiculo completion, a Rastreador array, the same type the other listing
    /// calls return.
    /// </summary>
    public delegate void ListaRastreadorPorVeiculoCompletedEventHandler(object sender, ListaRastreadorPorVeiculoCompletedEventArgs e);

    public partial class ListaRastreadorPorVeiculoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaRastreadorPorVeiculoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Constructed only inside this assembly, like every completion args class here.
            this.results = results;
        }

        public Rastreador[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Rastreador[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// CadastraOuAlteraRastreador, and RemoveRastreador below as well, completes without a result.
    /// </summary>
    public delegate void CadastraOuAlteraRastreadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveRastreadorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// ListaProtocolos completion with a Protocolo array.
    /// </summary>
    public delegate void ListaProtocolosCompletedEventHandler(object sender, ListaProtocolosCompletedEventArgs e);

    public partial class ListaProtocolosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaProtocolosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Null passes through; otherwise the stored Protocolo array is returned as is.
        /// </summary>
        public Protocolo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Protocolo[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaModelos completion; its ModeloRastreador entries pair an id with Descricao.
    /// </summary>
    public delegate void ListaModelosCompletedEventHandler(object sender, ListaModelosCompletedEventArgs e);

    public partial class ListaModelosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaModelosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Keeps the untyped array; a wrong element type surfaces as InvalidCastException only
            // when Result is read.
            this.results = results;
        }

        /// <summary>
        /// Returned as stored; a missing Descricao in any entry stays null.
        /// </summary>
        public ModeloRastreador[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ModeloRastreador[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// AtivaSaida completion with an int result.
    /// </summary>
    public delegate void AtivaSaidaCompletedEventHandler(object sender, AtivaSaidaCompletedEventArgs e);

    public partial class AtivaSaidaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// The int arrives boxed in results[0] and stays boxed until Result unboxes it.
        /// </summary>
        internal AtivaSaidaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Unboxes to int, so a null or differently boxed slot throws rather than yielding 0.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ConsultaStatusEnvioComando completion, also int-valued; nothing here interprets the number.
    /// </summary>
    public delegate void ConsultaStatusEnvioComandoCompletedEventHandler(object sender, ConsultaStatusEnvioComandoCompletedEventArgs e);

    public partial class ConsultaStatusEnvioComandoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ConsultaStatusEnvioComandoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Same unboxing rule as AtivaSaida: the slot must hold an int.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// RetornaGatewayRastreador completes with a single Gateway object.
    /// </summary>
    public delegate void RetornaGatewayRastreadorCompletedEventHandler(object sender, RetornaGatewayRastreadorCompletedEventArgs e);

    public partial class RetornaGatewayRastreadorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal RetornaGatewayRastreadorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// A reference type, so a null slot returns null instead of throwing.
        /// </summary>
        public Gateway Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Gateway)(this.results[0]));
            }
        }
    }
}
