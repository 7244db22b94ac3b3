// Rest of the proxy that the service reference generated: the data classes that the proxy's
// methods name (members only where the program reads them) and the completion types of the
// asynchronous calls.
namespace Quamevik.ConversorPadrao.Application.WsClienteTelvoTra {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class Ancora {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class LoginResult {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class PontoDeControle {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class ServiceResultOfBoolean {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class ServiceResultOfWSUsuario {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://GSMMX.WebService/")]
    public partial class UsuarioPortal {
    }

    /// <summary>
    /// Handlers for the asynchronous Login call receive a LoginCompletedEventArgs; its Result is
    /// the LoginResult, read only after the base class has checked for an error or cancellation.
    /// </summary>
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Return values of the call as given to the constructor; the array is stored by reference,
        /// not copied, and only its first slot is read.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Internal, so only code in this assembly can build it; exception, cancelled and userState
        /// go to AsyncCompletedEventArgs, which exposes them as Error, Cancelled and UserState.
        /// </summary>
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Reading Result throws instead of returning when the call failed or was cancelled, so a
        /// handler that wants to report errors itself should test e.Error and e.Cancelled first.
        /// </summary>
        public LoginResult Result {
            get {
                // Throws a TargetInvocationException wrapping Error when one was stored, else
                // InvalidOperationException when the call was cancelled; only a clean completion
                // reaches the cast.
                this.RaiseExceptionIfNecessary();
                // A null first slot gives a null LoginResult; an object of another type makes the
                // cast throw InvalidCastException.
                return ((LoginResult)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// EditarIdCliente completions carry no result, so the base args type is enough; with no Result
    /// getter to throw, the handler must inspect e.Error and e.Cancelled itself.
    /// </summary>
    public delegate void EditarIdClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Completion of ListaBairro; the args wrap a Bairro array.
    /// </summary>
    public delegate void ListaBairroCompletedEventHandler(object sender, ListaBairroCompletedEventArgs e);

    public partial class ListaBairroCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Same shape as the Login args: results[0] holds the array and the other slots are never
        /// read.
        /// </summary>
        private readonly object[] results;

        internal ListaBairroCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The array is returned as stored, so a null reply gives null rather than an empty array,
        /// and repeated reads hand back the same array instance.
        /// </summary>
        public Bairro[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Bairro[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion of ListaCidade, carrying a Cidade array.
    /// </summary>
    public delegate void ListaCidadeCompletedEventHandler(object sender, ListaCidadeCompletedEventArgs e);

    public partial class ListaCidadeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaCidadeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Like the Bairro result: null passes through unchanged, and a failed or cancelled call
        /// throws from RaiseExceptionIfNecessary instead.
        /// </summary>
        public Cidade[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Cidade[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion of ListaEstado, carrying an Estado array.
    /// </summary>
    public delegate void ListaEstadoCompletedEventHandler(object sender, ListaEstadoCompletedEventArgs e);

    public partial class ListaEstadoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaEstadoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Each read repeats the error check and the cast, so a cancelled call throws on every
        /// read, not just the first.
        /// </summary>
        public Estado[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Estado[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion of ListaCliente; a separate delegate and args type per operation keeps handlers
    /// for different events from being swapped.
    /// </summary>
    public delegate void ListaClienteCompletedEventHandler(object sender, ListaClienteCompletedEventArgs e);

    public partial class ListaClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Cliente array; null when the reply slot is null.
        /// </summary>
        public Cliente[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Cliente[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Paginated listing; its Result has the same Cliente[] type as ListaCliente, so one processing
    /// routine can consume both after reading Result.
    /// </summary>
    public delegate void ListaClientePaginadaCompletedEventHandler(object sender, ListaClientePaginadaCompletedEventArgs e);

    public partial class ListaClientePaginadaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaClientePaginadaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public Cliente[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Cliente[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaClienteSemSincronismo completion, again a Cliente array in results[0].
    /// </summary>
    public delegate void ListaClienteSemSincronismoCompletedEventHandler(object sender, ListaClienteSemSincronismoCompletedEventArgs e);

    public partial class ListaClienteSemSincronismoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaClienteSemSincronismoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public Cliente[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Cliente[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// From here to RemoveCliente the write operations complete with plain AsyncCompletedEventArgs:
    /// success shows only as Error being null and Cancelled being false.
    /// </summary>
    public delegate void CadastraOuAlteraClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CadastrarUsuarioClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// CadastraCliente and CadastraClienteSemPortal have separate delegates even though their args
    /// type is the same, so each event keeps its own handler type.
    /// </summary>
    public delegate void CadastraClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CadastraClienteSemPortalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AtualizaClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AtualizaClienteSemPortalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveClienteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Completion of DesativaCliente, whose args carry a bool outcome.
    /// </summary>
    public delegate void DesativaClienteCompletedEventHandler(object sender, DesativaClienteCompletedEventArgs e);

    public partial class DesativaClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// Takes the same four inputs as every args type here; the bool outcome stays boxed in
        /// results until Result is read.
        /// </summary>
        internal DesativaClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Unboxes the slot to bool: false is a returned answer, not an error, and a null slot
        /// throws NullReferenceException instead of returning false.
        /// </summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// AtivaCliente mirrors DesativaCliente, with the same bool Result.
    /// </summary>
    public delegate void AtivaClienteCompletedEventHandler(object sender, AtivaClienteCompletedEventArgs e);

    public partial class AtivaClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal AtivaClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// RetornaCliente completes with a single Cliente rather than an array.
    /// </summary>
    public delegate void RetornaClienteCompletedEventHandler(object sender, RetornaClienteCompletedEventArgs e);

    public partial class RetornaClienteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal RetornaClienteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// May be null if the reply slot was null; check before dereferencing.
        /// </summary>
        public Cliente Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Cliente)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// Completion of AtivarAncora with an int result.
    /// </summary>
    public delegate void AtivarAncoraCompletedEventHandler(object sender, AtivarAncoraCompletedEventArgs e);

    public partial class AtivarAncoraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// Stores the boxed int; no conversion happens until Result is read, so a wrong type
        /// surfaces only then.
        /// </summary>
        internal AtivarAncoraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Unboxing needs the slot to hold exactly an int; a boxed long or a null makes it throw.
        /// </summary>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// DesativarAncora completion, also int-valued.
    /// </summary>
    public delegate void DesativarAncoraCompletedEventHandler(object sender, DesativarAncoraCompletedEventArgs e);

    public partial class DesativarAncoraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal DesativarAncoraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaAncora completion; Result is an Ancora array.
    /// </summary>
    public delegate void ListaAncoraCompletedEventHandler(object sender, ListaAncoraCompletedEventArgs e);

    public partial class ListaAncoraCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaAncoraCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public Ancora[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Ancora[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// CadastraPontoDeControle completion, which returns an int array.
    /// </summary>
    public delegate void CadastraPontoDeControleCompletedEventHandler(object sender, CadastraPontoDeControleCompletedEventArgs e);

    public partial class CadastraPontoDeControleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CadastraPontoDeControleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// The int array comes back as stored; its length and contents are not checked here.
        /// </summary>
        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// AtualizaPontoDeControle has the same int[] result shape as the create call.
    /// </summary>
    public delegate void AtualizaPontoDeControleCompletedEventHandler(object sender, AtualizaPontoDeControleCompletedEventArgs e);

    public partial class AtualizaPontoDeControleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal AtualizaPontoDeControleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// RemovePontoDeControle returns an int array, unlike RemoveCliente, which completes with no
    /// result.
    /// </summary>
    public delegate void RemovePontoDeControleCompletedEventHandler(object sender, RemovePontoDeControleCompletedEventArgs e);

    public partial class RemovePontoDeControleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal RemovePontoDeControleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// ListaPontoDeControle completion with a PontoDeControle array.
    /// </summary>
    public delegate void ListaPontoDeControleCompletedEventHandler(object sender, ListaPontoDeControleCompletedEventArgs e);

    public partial class ListaPontoDeControleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal ListaPontoDeControleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Null passes through; a failed call throws before the cast.
        /// </summary>
        public PontoDeControle[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PontoDeControle[])(this.results[0]));
            }
        }
    }

    /// <summary>
    /// CadastraRegraIgnicao completes without a result, like the client write operations.
    /// </summary>
    public delegate void CadastraRegraIgnicaoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// RetornaUsuario completion; the result is a ServiceResultOfWSUsuario wrapper rather than a
    /// bare user object.
    /// </summary>
    public delegate void RetornaUsuarioCompletedEventHandler(object sender, RetornaUsuarioCompletedEventArgs e);

    public partial class RetornaUsuarioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        /// <summary>
        /// Keeps the untyped array; the cast to ServiceResultOfWSUsuario is deferred to Result.
        /// </summary>
        internal RetornaUsuarioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Returns the wrapper as stored, or null when the slot is null.
        /// </summary>
        public ServiceResultOfWSUsuario Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ServiceResultOfWSUsuario)(this.results[0]));
            }
        }
    }

    /// <summary>
    /// RedefineSenha completion, carrying a ServiceResultOfBoolean wrapper instead of a plain bool.
    /// </summary>
    public delegate void RedefineSenhaCompletedEventHandler(object sender, RedefineSenhaCompletedEventArgs e);

    public partial class RedefineSenhaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private readonly object[] results;

        internal RedefineSenhaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Being a reference type, the wrapper can come back null without the unboxing failure the
        /// bool-returning args have.
        /// </summary>
        public ServiceResultOfBoolean Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ServiceResultOfBoolean)(this.results[0]));
            }
        }
    }
}
