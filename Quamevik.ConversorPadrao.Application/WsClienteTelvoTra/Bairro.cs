namespace Quamevik.ConversorPadrao.Application.WsClienteTelvoTra {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SOLLAVAN.WebService/")]
    public partial class Bairro {
        
        private int idBairroField;
        
        private short idCidadeField;
        
        private byte idEstadoField;
        
        private string nomeField;
        
        private string nomeAbreviadoField;

        public int IdBairro {
            get {
                return this.idBairroField;
            }
            set {
                this.idBairroField = value;
            }
        }
        
        public short IdCidade {
            get {
                return this.idCidadeField;
            }
            set {
                this.idCidadeField = value;
            }
        }
        
        public byte IdEstado {
            get {
                return this.idEstadoField;
            }
            set {
                this.idEstadoField = value;
            }
        }
        
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
            }
        }
        
        public string NomeAbreviado {
            get {
                return this.nomeAbreviadoField;
            }
            set {
                this.nomeAbreviadoField = value;
            }
        }
    }
}
