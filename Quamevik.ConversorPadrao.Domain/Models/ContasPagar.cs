namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Accounts payable row to be migrated. Every date is a non-nullable DateTime, so an unpaid or
    /// undated entry holds DateTime.MinValue.
    /// </summary>
    public class ContasPagar
    {
        #region Public Properties

        /// <summary>
        /// Indica se a conta foi convertida para o SIGMA, evitando duplicidade
        /// </summary>
        public bool Convertido { get; set; }

        /// <summary>
        /// Código da Duplicata no banco legado.
        /// </summary>
        public string CodDuplicataLegado { get; set; }

        /// <summary>
        /// Código da Empresa que emite a conta a pagar.
        /// </summary>
        public long Empresa { get; set; }

        /// <summary>
        /// Tipo da operação.
        /// </summary>
        public string Operacao { get; set; }

        /// <summary>
        /// Código do Fornecedor de quem a conta está sendo gerada.
        /// </summary>
        public string Fornecedor { get; set; }

        /// <summary>
        /// Nota Fiscal referente à Fatura.
        /// </summary>
        public decimal NotaFiscal { get; set; }

        /// <summary>
        /// Série da Nota Fiscal.
        /// </summary>
        public string Serie { get; set; }

        /// <summary>
        /// Data que foi emitida a Nota Fiscal.
        /// </summary>
        public DateTime DataEmissao { get; set; }

        /// <summary>
        /// Código da forma de pagamento dessa conta pagar.
        /// </summary>
        public int FormaPagamento { get; set; }

        /// <summary>
        /// Indica se a conta já foi paga pelo Cliente.
        /// </summary>
        public bool Pago { get; set; }

        /// <summary>
        /// Número da duplicata.
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Letra da duplicata.
        /// </summary>
        public string Letra { get; set; }

        /// <summary>
        /// Data de vencimento da conta.
        /// </summary>
        public DateTime Vencimento { get; set; }

        /// <summary>
        /// Valor da Duplicata.
        /// </summary>
        public decimal ValorDuplicata { get; set; }

        /// <summary>
        /// Data em que a conta foi paga.
        /// </summary>
        public DateTime DataPagamento { get; set; }

        /// <summary>
        /// Valor creditado.
        /// </summary>
        public decimal Credito { get; set; }

        /// <summary>
        /// Valor debitado.
        /// </summary>
        public decimal Debito { get; set; }

        /// <summary>
        /// Saldo
        /// </summary>
        public decimal Saldo { get; set; }

        /// <summary>
        /// Código da planilha
        /// </summary>
        public long Planilha { get; set; }

        /// <summary>
        /// Usuário criador.
        /// </summary>
        public string Usuario { get; set; }

        /// <summary>
        /// Indica se a conta é agrupada.
        /// </summary>
        public bool Agrupada { get; set; }

        /// <summary>
        /// Centro de resultado dessa duplicata
        /// </summary>
        public int CentroResultados { get; set; }

        /// <summary>
        /// Observações
        /// </summary>
        public string Observacoes { get; set; }

        /// <summary>
        /// Número da Conta a pagar
        /// </summary>
        public long NumCP { get; set; }

        /// <summary>
        /// Eventos de pagamento
        /// </summary>
        public string EventosDuplicata { get; set; }

        /// <summary>
        /// Indica se a duplicata está pronta para sair na remessa
        /// </summary>
        public bool Remessa { get; set; }

        /// <summary>
        /// Data do vencimento da conta.
        /// </summary>
        public DateTime VencimentoOriginal { get; set; }

        /// <summary>
        /// Identifies the migration run that produced this payable. It defaults to 0.
        /// </summary>
        public int CodMigracao { get; set; }

        #endregion Public Properties
    }
}
