namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe dos clientes
    /// </summary>
    public class Clientes
    {
        #region Public Properties

        /// <summary>
        /// Legacy bank account held as text, so leading zeros and check letters are kept.
        /// </summary>
        public string ContaBancariaLegado { get; set; }

        /// <summary>
        /// Legacy bank branch held as text, so its original formatting survives.
        /// </summary>
        public string AgenciaBancariaLegado { get; set; }

        /// <summary>
        /// Legacy assignor code, stored together with the branch and account so the client's bank
        /// data can be rebuilt.
        /// </summary>
        public string CedenteBancarioLegado { get; set; }

        /// <summary>
        /// Campo Legado
        /// </summary>
        public string CodClienteLegado { get; set; }

        /// <summary>
        /// Código do Cliente que traz do legado
        /// </summary>
        public string CodCliente { get; set; }

        /// <summary>
        /// Nome do Cliente
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Nome Fantasia do Cliente
        /// </summary>
        public string Fantasia { get; set; }

        /// <summary>
        /// CPF ou CNPJ do Cliente
        /// </summary>
        public string CGCCPF { get; set; }

        /// <summary>
        /// Inscrição Estadual do Cliente
        /// </summary>
        public string InscricaoEstadual { get; set; }

        /// <summary>
        /// RG do Cliente
        /// </summary>
        public string RG { get; set; }

        /// <summary>
        /// Endereço do Cliente
        /// </summary>
        public string Endereco { get; set; }

        /// <summary>
        /// Número da Casa do Cliente
        /// </summary>
        public string NumCasa { get; set; }

        /// <summary>
        /// Celular do Cliente
        /// </summary>
        public string Celular { get; set; }

        /// <summary>
        /// FAX do Cliente
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Observações sobre o Cliente
        /// </summary>
        public string Observacoes { get; set; }

        /// <summary>
        /// Código da Ocupação do Cliente
        /// </summary>
        public long CodOcupacao { get; set; }

        /// <summary>
        /// Bairro do Cliente
        /// </summary>
        public string Bairro { get; set; }

        /// <summary>
        /// Cidade do Cliente
        /// </summary>
        public string Cidade { get; set; }

        /// <summary>
        /// Estado que o Cliente Pertence
        /// </summary>
        public string Estado { get; set; }

        /// <summary>
        /// CEP do Cliente
        /// </summary>
        public string CEP { get; set; }

        /// <summary>
        /// Telefone 1 do Cliente
        /// </summary>
        public string Fone1 { get; set; }

        /// <summary>
        /// Telefone 2 do Cliente
        /// </summary>
        public string Fone2 { get; set; }

        /// <summary>
        /// País que pertence esse cliente
        /// </summary>
        public string Pais { get; set; }

        /// <summary>
        /// Flag que indica se o Cliente deve ser cobrado
        /// </summary>
        public bool Cobrar { get; set; }

        /// <summary>
        /// lista de pessoas autorizadas para um Cliente
        /// </summary>
        public string Autorizados { get; set; }

        /// <summary>
        /// Data que o Cliente foi cadastrado
        /// </summary>
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Endereço de cobrança do Cliente
        /// </summary>
        public string EnderecoCobranca { get; set; }

        /// <summary>
        /// Bairro de cobrança do Cliente
        /// </summary>
        public string BairroCobranca { get; set; }

        /// <summary>
        /// CEP de cobrança do Cliente
        /// </summary>
        public string CEPCobranca { get; set; }

        /// <summary>
        /// Estado de cobrança
        /// </summary>
        public string EstadoCobranca { get; set; }

        /// <summary>
        /// Praça do Cliente
        /// </summary>
        public string Praca { get; set; }

        /// <summary>
        /// Endereço de e-mail do Cliente
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Home Page do Cliente
        /// </summary>
        public string HomePage { get; set; }

        /// <summary>
        /// Campo Tipo Cliente
        /// </summary>
        public string Tipo { get; set; }

        /// <summary>
        /// Campo Situacao
        /// </summary>
        public int CodSituacao { get; set; }

        /// <summary>
        /// Número do Endereço de cobrança
        /// </summary>
        public string NumCasaCobranca { get; set; }

        /// <summary>
        /// Complemento do Endereço
        /// </summary>
        public string ComplEndereco { get; set; }

        /// <summary>
        /// Empresa que esse Cliente pertence
        /// </summary>
        public long Empresa { get; set; }

        /// <summary>
        /// Flag que indica se esse Cliente gera Fatura em Lote
        /// </summary>
        public bool FaturaLote { get; set; }

        /// <summary>
        /// Dia do Vencimento do Cliente
        /// </summary>
        public int DiaVencimento { get; set; }

        /// <summary>
        /// Modalidade do Cliente
        /// </summary>
        public string Modalidade { get; set; }

        /// <summary>
        /// Forma de pagamento do Cliente
        /// </summary>
        public int FormaPagamento { get; set; }

        /// <summary>
        /// Percentual do imposto ISS
        /// </summary>
        public decimal ISS { get; set; }

        /// <summary>
        /// Flag que indica se o imposto ISS é descontado
        /// </summary>
        public bool DISS { get; set; }

        /// <summary>
        /// Percentual do imposto IRPF
        /// </summary>
        public decimal IRPF { get; set; }

        /// <summary>
        /// Flag que indica se o imposto IRPF é descontado
        /// </summary>
        public bool DIRPF { get; set; }

        /// <summary>
        /// Percentual do imposto INSS
        /// </summary>
        public decimal INSS { get; set; }

        /// <summary>
        /// Flag que indica se o imposto INSS é descontado
        /// </summary>
        public bool DINSS { get; set; }

        /// <summary>
        /// Percentual do imposto PIS
        /// </summary>
        public decimal PIS { get; set; }

        /// <summary>
        /// Flag que indica se o imposto PIS é descontado
        /// </summary>
        public bool DPIS { get; set; }

        /// <summary>
        /// Percentual do imposto COFINS
        /// </summary>
        public decimal COFINS { get; set; }

        /// <summary>
        /// Flag que indica se o imposto COFINS é descontado
        /// </summary>
        public bool DCOFINS { get; set; }

        /// <summary>
        /// Percentual do imposto CSLL
        /// </summary>
        public decimal CSLL { get; set; }

        /// <summary>
        /// Flag que indica se o imposto CSLL é descontado
        /// </summary>
        public bool DCSLL { get; set; }

        /// <summary>
        /// Data que o Cliente foi faturado pela primeira vez
        /// </summary>
        public DateTime PrimeiroFaturamento { get; set; }

        /// <summary>
        /// Campo que traz a ListaChaves que o Cliente Possui
        /// </summary>
        public string ListaChaves { get; set; }

        /// <summary>
        /// Centro de resultado desse Cliente
        /// </summary>
        public int CentroResultados { get; set; }

        /// <summary>
        /// Tipo de faturamento que o Cliente possui
        /// </summary>
        public long TipoFaturamento { get; set; }

        /// <summary>
        /// Código da unidade
        /// </summary>
        public long Unidade { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string EnderecoNF { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string NumCasaNF { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string BairroNF { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string CEPNF { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string CidadeNF { get; set; }

        /// <summary>
        /// Campo do endereço de NotaFiscal
        /// </summary>
        public string EstadoNF { get; set; }

        /// <summary>
        /// Campo de tipo de índice do Cliente
        /// </summary>
        public long TipoIndice { get; set; }

        /// <summary>
        /// Inscrição Municipal do Cliente
        /// </summary>
        public string InscricaoMunicipal { get; set; }

        /// <summary>
        /// Campo que identifica que esse cliente é mestre
        /// </summary>
        public string ClienteMestre { get; set; }

        /// <summary>
        /// Campo do E-mail que recebe as Notas
        /// </summary>
        public string EmailNotaDigital { get; set; }

        /// <summary>
        /// Campo do E-mail que recebe as cobranças
        /// </summary>
        public string EmailCobranca { get; set; }

        /// <summary>
        /// Campo da Latitude
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Campo da Longitude
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// Campo do MesReajuste
        /// </summary>
        public int MesReajuste { get; set; }

        /// <summary>
        /// Campo de TelefoneCobranca
        /// </summary>
        public string TelefoneCobranca { get; set; }

        /// <summary>
        /// Campo de GeoManual
        /// </summary>
        public bool GeoManual { get; set; }

        /// <summary>
        /// Campo de UsuarioCadastro
        /// </summary>
        public string UsuarioCadastro { get; set; }

        /// <summary>
        /// Campo de ComplementoNF
        /// </summary>
        public string ComplementoNF { get; set; }

        /// <summary>
        /// Campo de ComplementoEndCobranca
        /// </summary>
        public string ComplementoEndCobranca { get; set; }

        /// <summary>
        /// Links the client to a monitoring id. Being an int, a client without one reads as 0.
        /// </summary>
        public int IDMonitoramento { get; set; }

        /// <summary>
        /// Identifies the migration run that created this client. It defaults to 0 when unset.
        /// </summary>
        public int CodMigracao { get; set; }

        /// <summary>
        /// Marks a client that has already been written to the target system. Reruns rely on this
        /// flag so they do not insert the client twice.
        /// </summary>
        public bool Convertido { get; set; }

        /// <summary>
        /// Código de integração com o Cliente. (Quando preenchido, terá algum tipo de integração acessível.)
        /// </summary>
        public string GRIntegracao { get; set; }

        /// <summary>
        /// Campo de para FullTrackCode
        /// </summary>
        public string FullTrackCode { get; set; }

        /// <summary>
        /// Campo que indica se possui personalização de nota
        /// </summary>
        public bool NotaPersonalizada { get; set; }

        /// <summary>
        /// Service code used on invoices, kept as text.
        /// </summary>
        public string CodServicoPrestado { get; set; }

        /// <summary>
        /// The ten invoice text lines are declared out of order. Consumers should read them by
        /// name, never by declaration order.
        /// </summary>
        public string TextoNF1 { get; set; }

        /// <summary>
        /// Second of the ten invoice text lines. It is free text with no length enforced here.
        /// </summary>
        public string TextoNF2 { get; set; }

        /// <summary>
        /// Third invoice text line.
        /// </summary>
        public string TextoNF3 { get; set; }

        /// <summary>
        /// Sixth invoice text line, which is declared before the fifth.
        /// </summary>
        public string TextoNF6 { get; set; }

        /// <summary>
        /// Fifth invoice text line.
        /// </summary>
        public string TextoNF5 { get; set; }

        /// <summary>
        /// Fourth invoice text line, declared after the sixth and fifth.
        /// </summary>
        public string TextoNF4 { get; set; }

        /// <summary>
        /// Eighth invoice text line, declared before the seventh.
        /// </summary>
        public string TextoNF8 { get; set; }

        /// <summary>
        /// Seventh invoice text line.
        /// </summary>
        public string TextoNF7 { get; set; }

        /// <summary>
        /// Tenth invoice text line, declared before the ninth.
        /// </summary>
        public string TextoNF10 { get; set; }

        /// <summary>
        /// Ninth invoice text line.
        /// </summary>
        public string TextoNF9 { get; set; }

        /// <summary>
        /// The ISS type is text, while the ISS rate is the decimal property ISS.
        /// </summary>
        public string TipoISS { get; set; }

        /// <summary>
        /// Municipality used for ISS, kept apart from the client's own city.
        /// </summary>
        public string MunicipioISS { get; set; }

        /// <summary>
        /// State used for ISS, paired with MunicipioISS.
        /// </summary>
        public string EstadoISS { get; set; }

        /// <summary>
        /// Municipality where the service is rendered, which may differ from the ISS municipality.
        /// </summary>
        public string MunicipioPrestacao { get; set; }

        /// <summary>
        /// State where the service is rendered, paired with MunicipioPrestacao.
        /// </summary>
        public string EstadoPrestacao { get; set; }

        /// <summary>
        /// Marks an inactive client. It defaults to false, so a client is active unless this is
        /// set.
        /// </summary>
        public bool Inativo { get; set; }

        #endregion Public Properties
    }
}
