namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System;

    /// <summary>
    /// Classe de Contas a receber
    /// </summary>
    public class ContasReceber
    {
        /// <summary>
        /// Empresa que emite a Conta
        /// </summary>
        public long Empresa { get; set; }

        /// <summary>
        /// Operação da Conta.
        /// </summary>
        public string Operacao { get; set; }

        /// <summary>
        /// Cliente a quem a Conta está sendo emitida.
        /// </summary>
        public string Cliente { get; set; }

        /// <summary>
        /// Nota Fiscal
        /// </summary>
        public string NotaFiscal { get; set; }

        /// <summary>
        /// Série da Nota Fiscal
        /// </summary>
        public string Serie { get; set; }

        /// <summary>
        /// Data de emissão da Conta
        /// </summary>
        public DateTime DataEmissao { get; set; }

        /// <summary>
        /// Forma de pagamento da duplicata
        /// </summary>
        public int FormaPagamento { get; set; }

        /// <summary>
        /// Flag que indica se a conta está paga.
        /// </summary>
        public bool Pago { get; set; }

        /// <summary>
        /// Número da conta
        /// </summary>
        public string Numero { get; set; }

        /// <summary>
        /// Letra que identifica a conta
        /// </summary>
        public string Letra { get; set; }

        /// <summary>
        /// Data do vencimento da conta.
        /// </summary>
        public DateTime Vencimento { get; set; }

        /// <summary>
        /// Valor da duplicata
        /// </summary>
        public decimal ValorDuplicata { get; set; }

        /// <summary>
        /// Data de pagamento da conta
        /// </summary>
        public DateTime DataPagamento { get; set; }

        /// <summary>
        /// Valor creditado.
        /// </summary>
        public decimal Credito { get; set; }

        /// <summary>
        /// Valor debitado
        /// </summary>
        public decimal Debito { get; set; }

        /// <summary>
        /// Saldo desta conta.
        /// </summary>
        public decimal Saldo { get; set; }

        /// <summary>
        /// Acréscimos de juros efetuados via lançamento.
        /// </summary>
        public decimal Juros { get; set; }

        /// <summary>
        /// Planilha para facilitar a separação de pagamentos no caixa
        /// </summary>
        public long Planilha { get; set; }

        /// <summary>
        /// Usuário que lançou
        /// </summary>
        public string Usuario { get; set; }

        /// <summary>
        /// Nosso número para cobrança bancária
        /// </summary>
        public string NossoNumero { get; set; }

        /// <summary>
        /// Duplicata agrupada
        /// </summary>
        public bool Agrupada { get; set; }

        /// <summary>
        /// Bloqueto impresso
        /// </summary>
        public bool BloquetoImpresso { get; set; }

        /// <summary>
        /// Centro de resultado da duplicata
        /// </summary>
        public int CentroResultados { get; set; }

        /// <summary>
        /// Indica se está pronta para sair na remessa
        /// </summary>
        public bool Remessa { get; set; }

        /// <summary>
        /// Data do vencimento da conta.
        /// </summary>
        public DateTime VencimentoOriginal { get; set; }

        /// <summary>
        /// Eventos de pagamento
        /// </summary>
        public string EventosDuplicata { get; set; }

        /// <summary>
        /// Observações
        /// </summary>
        public string Observacoes { get; set; }

        /// <summary>
        /// Linha Digitável
        /// </summary>
        public string BoletoLinhaDigitavel { get; set; }

        /// <summary>
        /// Código de Barras Numérico
        /// </summary>
        public string BoletoCodigoBarras { get; set; }

        /// <summary>
        /// Indica se a conta foi convertida para o SIGMA, evitando duplicidade
        /// </summary>
        public bool Convertido { get; set; }

        /// <summary>
        /// Campo Legado DuplCodigo
        /// </summary>
        public string CodDuplicataLegado { get; set; }

        /// <summary>
        /// Campo Legado Banco
        /// </summary>
        public string CodBancoLegado { get; set; }
        /// <summary>
        /// Legacy bank branch kept as text for rebuilding the collection bank details.
        /// </summary>
        public string AgenciaBancariaLegado { get; set; }
        /// <summary>
        /// Legacy bank account kept as text, so leading zeros survive.
        /// </summary>
        public string ContaBancariaLegado { get; set; }
        /// <summary>
        /// Legacy assignor code. Together with CodBancoLegado, the branch and the account, it
        /// identifies the collection account.
        /// </summary>
        public string CedenteBancarioLegado { get; set; }


        /// <summary>
        /// Identifies the migration run that produced this receivable. It defaults to 0.
        /// </summary>
        public int CodMigracao { get; set; }

    }
}
