namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe de Contas Agrupadas que serve para casos especiais de pagamento
    /// </summary>
    public class ContasReceberAgrupadas
    {
        #region Public Fields

        /// <summary>
        /// Acréscimos financeiros do lançamento.
        /// </summary>
        public decimal AcrescimosFinanceiros;

        /// <summary>
        /// Juros do boleto.
        /// </summary>
        public decimal JurosBoleto;

        /// <summary>
        /// Campo de Crédito.
        /// </summary>
        public decimal Credito;

        /// <summary>
        /// Campo de Débito
        /// </summary>
        public decimal Debito;

        /// <summary>
        /// Empresa
        /// </summary>
        public string Empresa;

        /// <summary>
        /// Campo pra EventosDuplicata
        /// </summary>
        public string EventosDuplicata;

        /// <summary>
        /// Data da Emissão.
        /// </summary>
        public DateTime DataEmissão;

        /// <summary>
        /// DataPagamento
        /// </summary>
        public DateTime DataPagamento;

        /// <summary>
        /// VencimentoOriginal
        /// </summary>
        public DateTime VencimentoOriginal;

        /// <summary>
        /// BoletoLinhaDigitavel
        /// </summary>
        public string BoletoLinhaDigitavel;

        /// <summary>
        /// BoletoCodigoBarras
        /// </summary>
        public string BoletoCodigoBarras;

        /// <summary>
        /// IDInBoleto
        /// </summary>
        public string IDInBoleto;

        /// <summary>
        /// LinkBoleto
        /// </summary>
        public string LinkBoleto;

        /// <summary>
        /// Letra da CP.
        /// </summary>
        public string Letra;

        /// <summary>
        /// DuplAgrupada
        /// </summary>
        public int DuplAgrupada;

        /// <summary>
        /// Série
        /// </summary>
        public string Série;

        /// <summary>
        /// Cliente
        /// </summary>
        public int Cliente;

        /// <summary>
        /// Número
        /// </summary>
        public string Número;

        /// <summary>
        /// Dinheiro, Cheque, CD bancário.
        /// </summary>
        public int FormaPagamento;

        /// <summary>
        /// impresso
        /// </summary>
        public bool Impresso;

        /// <summary>
        /// BloquetoImpresso
        /// </summary>
        public bool BloquetoImpresso;

        /// <summary>
        /// Integração Blue
        /// </summary>
        public bool RemessaBluestar;

        /// <summary>
        /// CodInterno
        /// </summary>
        public int CodInterno;

        /// <summary>
        /// NossoNumero
        /// </summary>
        public string NossoNumero;

        /// <summary>
        /// NFLoca
        /// </summary>
        public bool NFLoca;

        /// <summary>
        /// NãoEnviarSerasa
        /// </summary>
        public bool NãoEnviarSerasa;

        /// <summary>
        /// Protesto
        /// </summary>
        public bool Protesto;

        /// <summary>
        /// Assessoria
        /// </summary>
        public bool Assessoria;

        /// <summary>
        /// BoletoProtestado
        /// </summary>
        public bool BoletoProtestado;

        /// <summary>
        /// Usuário
        /// </summary>
        public string Usuário;

        /// <summary>
        /// Nota Fiscal
        /// </summary>
        public string NotaFiscal;

        /// <summary>
        /// CodMarketing
        /// </summary>
        public int CodMarketing;

        /// <summary>
        /// Observações
        /// </summary>
        public string Observacoes;

        /// <summary>
        /// IDUnicoPJ
        /// </summary>
        public string IDUnicoPJ;

        /// <summary>
        /// Pago
        /// </summary>
        public bool Pago;

        /// <summary>
        /// Remessa
        /// </summary>
        public bool Remessa;

        /// <summary>
        /// Planílha de caixa para seperar os pagamentos.
        /// </summary>
        public int Planílha;

        /// <summary>
        /// Saldo
        /// </summary>
        public decimal Saldo;

        /// <summary>
        /// Operação
        /// </summary>
        public string Operação;

        /// <summary>
        /// Centro de resultados
        /// </summary>
        public int CentroResultados;

        /// <summary>
        /// Valor Duplicata
        /// </summary>
        public decimal ValorDuplicata;

        /// <summary>
        /// Data de vencimento
        /// </summary>
        public DateTime Vencimento;

        /// <summary>
        /// Data de Entrada Confirmada
        /// </summary>
        public DateTime EntradaConfirmada;

        #endregion Public Fields
    }
}
