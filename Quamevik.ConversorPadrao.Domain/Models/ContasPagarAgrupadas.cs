namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe das contas a pagar agrupada por algum motivo.
    /// </summary>
    public class ContasPagarAgrupadas
    {
        #region Public Fields

        /// <summary>
        /// Acréscimos financeiros do lançamento.
        /// </summary>
        public decimal AcrescimosFinanceiros;

        /// <summary>
        /// Campo do Numero da Conta Bancária.
        /// </summary>
        public int ContaVinculada;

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
        /// Letra da CP.
        /// </summary>
        public string Letra;

        /// <summary>
        /// CodigoBarras
        /// </summary>
        public string CodigoBarras;

        /// <summary>
        /// DuplAgrupada
        /// </summary>
        public int DuplAgrupada;

        /// <summary>
        /// Favorecido
        /// </summary>
        public string Favorecido;

        /// <summary>
        /// Fornecedor
        /// </summary>
        public int Fornecedor;

        /// <summary>
        /// Série
        /// </summary>
        public string Série;

        /// <summary>
        /// Número
        /// </summary>
        public string Número;

        /// <summary>
        /// Dinheiro, Cheque, CD bancário.
        /// </summary>
        public int FormaPagamento;

        /// <summary>
        /// Impresso
        /// </summary>
        public bool Impresso;

        /// <summary>
        /// CodInterno
        /// </summary>
        public int CodInterno;

        /// <summary>
        /// Número de CP
        /// </summary>
        public int NumCP;

        /// <summary>
        /// JurosDuplicata
        /// </summary>
        public decimal JurosDuplicata;

        /// <summary>
        /// Usuário
        /// </summary>
        public string Usuário;

        /// <summary>
        /// Nota Fiscal
        /// </summary>
        public int NotaFiscal;

        /// <summary>
        /// Observações
        /// </summary>
        public string Observações;

        /// <summary>
        /// Observações
        /// </summary>
        public string Observações2;

        /// <summary>
        /// Pago
        /// </summary>
        public bool Pago;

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

        #endregion Public Fields
    }
}
