/*
 * Carries one customer record as flat fields: two nullable dates and a long list of strings, each
 * starting as an empty string so readers never meet null text. Numbers, flags and percentages such
 * as DIA_VENCIMENTO, DEDUZ_ISS and PERCENTUAL_ISS are kept as raw text. Any code that needs them
 * as numbers or booleans must parse them and decide what an empty value means. The field name
 * COD_PESSOA_LEGADO also appears on the chave, chip, contato, conta, rastreador, servico and
 * produto-instalado models.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Models.Excel
{
    public class ClienteExcel
    {
        /// <summary>
        /// Both dates are nullable, so an unset date stays null and can be told apart from a real
        /// date.
        /// </summary>
        public DateTime? DATA_CADASTRO { get; set; }
        public DateTime? DATA_INICIO_MONITORAMENTO { get; set; }
        /// <summary>
        /// Compare this value exactly as stored, since nothing here trims or normalises it.
        /// </summary>
        public string COD_PESSOA_LEGADO { get; set; } = string.Empty;
        public string TIPO_CADASTRO { get; set; } = string.Empty;
        public string NOME_RAZAO { get; set; } = string.Empty;
        public string NOME_FANTASIA { get; set; } = string.Empty;
        public string CNPJ_CPF { get; set; } = string.Empty;
        public string INSCRICAO_ESTADUAL { get; set; } = string.Empty;
        public string INSCRICAO_MUNICIPAL { get; set; } = string.Empty;
        public string RG { get; set; } = string.Empty;
        /// <summary>
        /// Monitoring address block: street, number, district, city, state, postal code and
        /// reference, all as free text with no format enforced.
        /// </summary>
        public string ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string NUM_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string BAIRRO_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string CIDADE_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string UF_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string CEP_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        public string REFERENCIA_ENDERECO_MONITORAMENTO { get; set; } = string.Empty;
        /// <summary>
        /// Billing address block, parallel to the monitoring block but with its own field names
        /// (NUM_CASA_COBRANCA, REFERENCIA_END_COBRANCA), so code copying one block into another
        /// must map the names one by one.
        /// </summary>
        public string ENDERECO_COBRANCA { get; set; } = string.Empty;
        public string NUM_CASA_COBRANCA { get; set; } = string.Empty;
        public string BAIRRO_COBRANCA { get; set; } = string.Empty;
        public string CIDADE_COBRANCA { get; set; } = string.Empty;
        public string UF_COBRANCA { get; set; } = string.Empty;
        public string CEP_COBRANCA { get; set; } = string.Empty;
        public string REFERENCIA_END_COBRANCA { get; set; } = string.Empty;
        /// <summary>
        /// Invoice address block; its reference field is named REFERENCIA_END_NOTA rather than
        /// following the _ENDERECO_NOTA pattern of the fields around it.
        /// </summary>
        public string ENDERECO_NOTA { get; set; } = string.Empty;
        public string NUM_ENDERECO_NOTA { get; set; } = string.Empty;
        public string BAIRRO_ENDERECO_NOTA { get; set; } = string.Empty;
        public string CIDADE_ENDERECO_NOTA { get; set; } = string.Empty;
        public string UF_ENDERECO_NOTA { get; set; } = string.Empty;
        public string CEP_ENDERECO_NOTA { get; set; } = string.Empty;
        public string REFERENCIA_END_NOTA { get; set; } = string.Empty;
        /// <summary>
        /// Phone and e-mail values are kept as given, so formatting characters and empty values
        /// pass through unchanged.
        /// </summary>
        public string FONE_1 { get; set; } = string.Empty;
        public string FONE_2 { get; set; } = string.Empty;
        public string CELULAR { get; set; } = string.Empty;
        public string FAX { get; set; } = string.Empty;
        public string FONE_COBRANCA { get; set; } = string.Empty;
        public string EMAIL { get; set; } = string.Empty;
        public string EMAIL_NOTA_FISCAL { get; set; } = string.Empty;
        public string EMAIL_COBRANCA { get; set; } = string.Empty;
        public string ATIVIDADE { get; set; } = string.Empty;
        public string COD_EMPRESA_FATURAMENTO_LOTE { get; set; } = string.Empty;
        public string FATURA_EM_LOTE { get; set; } = string.Empty;
        public string TIPO_FATURAMENTO { get; set; } = string.Empty;
        public string MODALIDADE { get; set; } = string.Empty;
        /// <summary>
        /// ValidacaoServicoMensalCliente holds DiaVencimento as an int and Modalidade as a char.
        /// Filling those from these string fields needs a parse that handles empty text, and only
        /// one character of MODALIDADE fits.
        /// </summary>
        public string DIA_VENCIMENTO { get; set; } = string.Empty;
        public string FORMA_PAGAMENTO { get; set; } = string.Empty;
        public string CONTA_BANCARIA { get; set; } = string.Empty;
        public string AGENCIA_BANCARIA { get; set; } = string.Empty;
        public string CEDENTE_BANCARIO { get; set; } = string.Empty;
        /// <summary>
        /// Each tax comes as a DEDUZ_ field followed by its PERCENTUAL_ field, for ISS, IRRF, INSS,
        /// COFINS, CSLL and PIS. Both are strings, so neither the accepted flag spellings nor the
        /// decimal separator is fixed here.
        /// </summary>
        public string DEDUZ_ISS { get; set; } = string.Empty;
        public string PERCENTUAL_ISS { get; set; } = string.Empty;
        public string DEDUZ_IRRF { get; set; } = string.Empty;
        public string PERCENTUAL_IRRF { get; set; } = string.Empty;
        public string DEDUZ_INSS { get; set; } = string.Empty;
        public string PERCENTUAL_INSS { get; set; } = string.Empty;
        public string DEDUZ_COFINS { get; set; } = string.Empty;
        public string PERCENTUAL_COFINS { get; set; } = string.Empty;
        public string DEDUZ_CSLL { get; set; } = string.Empty;
        public string PERCENTUAL_CSLL { get; set; } = string.Empty;
        public string DEDUZ_PIS { get; set; } = string.Empty;
        public string PERCENTUAL_PIS { get; set; } = string.Empty;
        public string OBSERVACOES { get; set; } = string.Empty;
        public string CLIENTE_MESTRE { get; set; } = string.Empty;
        public string MES_REAJUSTE { get; set; } = string.Empty;
        public string TIPO_INDICE_REAJUSTE { get; set; } = string.Empty;
        /// <summary>
        /// COD_RASTREAMENTO also appears on ChipExcel and RastreadorExcel.
        /// </summary>
        public string COD_RASTREAMENTO { get; set; } = string.Empty;
        public string PERSONALIZA_NOTA { get; set; } = string.Empty;
        public string TEXTO_NF { get; set; } = string.Empty;
        public string COD_SERVICO_PRESTADO { get; set; } = string.Empty;
        /// <summary>
        /// Service location and ISS location each come as a state and municipality pair of strings.
        /// </summary>
        public string UF_PRESTACAO { get; set; } = string.Empty;
        public string MUNICIPIO_PRESTACAO { get; set; } = string.Empty;
        public string UF_ISS { get; set; } = string.Empty;
        public string MUNICIPIO_ISS { get; set; } = string.Empty;
        public string TIPO_ISS { get; set; } = string.Empty;
        public string BAIXA_CONTRATO { get; set; } = string.Empty;
    }
}
