namespace Quamevik.ConversorPadrao.Application.WsClienteTelvoTra {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SOLLAVAN.WebService/")]
    public partial class Cliente {
        
        private int idClienteTelvotraField;
        
        private int idClienteField;
        
        private int idTipoPessoaField;
        
        private int idFornecedorLocalizacaoField;
        
        private System.Nullable<int> idTipoPortalField;
        
        private bool isGsFamilyField;
        
        private bool isGsBusField;
        
        private System.Nullable<int> idBairroField;
        
        private System.Nullable<int> idCidadeField;
        
        private System.Nullable<byte> idEstadoField;
        
        private string bairroField;
        
        private string cidadeField;
        
        private string estadoField;
        
        private string codigoClienteField;
        
        private string razaoSocialField;
        
        private string nomeFantasiaField;
        
        private string numeroRgField;
        
        private string numeroDocumentoField;
        
        private string inscricaoEstadualField;
        
        private string inscricaoMunicipalField;
        
        private string emailField;
        
        private string homepageField;
        
        private string telefone1Field;
        
        private string telefone2Field;
        
        private string telefone3Field;
        
        private string faxField;
        
        private string cepField;
        
        private string ruaField;
        
        private string numeroField;
        
        private string complementoField;
        
        private string[] empSincronizacaoField;
        
        private bool isAtivoField;
        
        private bool isChavePropriaField;
        
        private string chaveMapaField;
        
        private string chaveCriptografiaMapaField;
        
        private string procedimentosAtendimentoField;
        
        private int nroSmsMesField;
        
        private System.Nullable<int> idFranqueadoField;

        public int IdClienteTelvotra {
            get {
                return this.idClienteTelvotraField;
            }
            set {
                this.idClienteTelvotraField = value;
            }
        }
        
        public int IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public int IdTipoPessoa {
            get {
                return this.idTipoPessoaField;
            }
            set {
                this.idTipoPessoaField = value;
            }
        }
        
        public int IdFornecedorLocalizacao {
            get {
                return this.idFornecedorLocalizacaoField;
            }
            set {
                this.idFornecedorLocalizacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdTipoPortal {
            get {
                return this.idTipoPortalField;
            }
            set {
                this.idTipoPortalField = value;
            }
        }
        
        public bool IsGsFamily {
            get {
                return this.isGsFamilyField;
            }
            set {
                this.isGsFamilyField = value;
            }
        }
        
        public bool IsGsBus {
            get {
                return this.isGsBusField;
            }
            set {
                this.isGsBusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdBairro {
            get {
                return this.idBairroField;
            }
            set {
                this.idBairroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdCidade {
            get {
                return this.idCidadeField;
            }
            set {
                this.idCidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<byte> IdEstado {
            get {
                return this.idEstadoField;
            }
            set {
                this.idEstadoField = value;
            }
        }
        
        public string Bairro {
            get {
                return this.bairroField;
            }
            set {
                this.bairroField = value;
            }
        }
        
        public string Cidade {
            get {
                return this.cidadeField;
            }
            set {
                this.cidadeField = value;
            }
        }
        
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        public string CodigoCliente {
            get {
                return this.codigoClienteField;
            }
            set {
                this.codigoClienteField = value;
            }
        }
        
        public string RazaoSocial {
            get {
                return this.razaoSocialField;
            }
            set {
                this.razaoSocialField = value;
            }
        }
        
        public string NomeFantasia {
            get {
                return this.nomeFantasiaField;
            }
            set {
                this.nomeFantasiaField = value;
            }
        }
        
        public string NumeroRg {
            get {
                return this.numeroRgField;
            }
            set {
                this.numeroRgField = value;
            }
        }
        
        public string NumeroDocumento {
            get {
                return this.numeroDocumentoField;
            }
            set {
                this.numeroDocumentoField = value;
            }
        }
        
        public string InscricaoEstadual {
            get {
                return this.inscricaoEstadualField;
            }
            set {
                this.inscricaoEstadualField = value;
            }
        }
        
        public string InscricaoMunicipal {
            get {
                return this.inscricaoMunicipalField;
            }
            set {
                this.inscricaoMunicipalField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string Homepage {
            get {
                return this.homepageField;
            }
            set {
                this.homepageField = value;
            }
        }
        
        public string Telefone1 {
            get {
                return this.telefone1Field;
            }
            set {
                this.telefone1Field = value;
            }
        }
        
        public string Telefone2 {
            get {
                return this.telefone2Field;
            }
            set {
                this.telefone2Field = value;
            }
        }
        
        public string Telefone3 {
            get {
                return this.telefone3Field;
            }
            set {
                this.telefone3Field = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string Cep {
            get {
                return this.cepField;
            }
            set {
                this.cepField = value;
            }
        }
        
        public string Rua {
            get {
                return this.ruaField;
            }
            set {
                this.ruaField = value;
            }
        }
        
        public string Numero {
            get {
                return this.numeroField;
            }
            set {
                this.numeroField = value;
            }
        }
        
        public string Complemento {
            get {
                return this.complementoField;
            }
            set {
                this.complementoField = value;
            }
        }
        
        public string[] EmpSincronizacao {
            get {
                return this.empSincronizacaoField;
            }
            set {
                this.empSincronizacaoField = value;
            }
        }
        
        public bool IsAtivo {
            get {
                return this.isAtivoField;
            }
            set {
                this.isAtivoField = value;
            }
        }
        
        public bool IsChavePropria {
            get {
                return this.isChavePropriaField;
            }
            set {
                this.isChavePropriaField = value;
            }
        }
        
        public string ChaveMapa {
            get {
                return this.chaveMapaField;
            }
            set {
                this.chaveMapaField = value;
            }
        }
        
        public string ChaveCriptografiaMapa {
            get {
                return this.chaveCriptografiaMapaField;
            }
            set {
                this.chaveCriptografiaMapaField = value;
            }
        }
        
        public string ProcedimentosAtendimento {
            get {
                return this.procedimentosAtendimentoField;
            }
            set {
                this.procedimentosAtendimentoField = value;
            }
        }
        
        public int NroSmsMes {
            get {
                return this.nroSmsMesField;
            }
            set {
                this.nroSmsMesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdFranqueado {
            get {
                return this.idFranqueadoField;
            }
            set {
                this.idFranqueadoField = value;
            }
        }
    }
}
