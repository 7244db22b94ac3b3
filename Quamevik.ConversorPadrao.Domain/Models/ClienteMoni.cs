namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Classe Responsável por Armazenar os dados do Cliente que vem do Moni.
    /// </summary>
    public class ClienteMoni
    {
        #region Public Fields

        /// <summary>
        /// Bairro do cliente
        /// </summary>
        public string Bairro;

        /// <summary>
        /// Cidade do cliente
        /// </summary>
        public string Cidade;

        /// <summary>
        /// CodigoCentral
        /// </summary>
        public string CodigoCentral;

        /// <summary>
        /// CodigoCliente
        /// </summary>
        public int CodigoCliente;

        /// <summary>
        /// CEP
        /// </summary>
        public string Cep;

        /// <summary>
        /// cpf ou cnpj
        /// </summary>
        public string CpfCnpj;

        /// <summary>
        /// DataCadastro
        /// </summary>
        public string DataCadastro;

        /// <summary>
        /// DDD do primeiro telefone
        /// </summary>
        public string DDDTelefone1;

        /// <summary>
        /// DDD do segundo telefone
        /// </summary>
        public string DDDTelefone2;

        /// <summary>
        /// Endereco
        /// </summary>
        public string Endereco;

        /// <summary>
        /// Empresa
        /// </summary>
        public int Empresa;

        /// <summary>
        /// Nome
        /// </summary>
        public string Nome;

        /// <summary>
        /// Numero
        /// </summary>
        public string Numero;

        /// <summary>
        /// Particao
        /// </summary>
        public string Particao;

        /// <summary>
        /// RazaoSocial
        /// </summary>
        public string RazaoSocial;

        /// <summary>
        /// Telefone1
        /// </summary>
        public string Telefone1;

        /// <summary>
        /// Telefone2
        /// </summary>
        public string Telefone2;

        /// <summary>
        /// Tipo
        /// </summary>
        public int Tipo;

        /// <summary>
        /// UF
        /// </summary>
        public string UF;

        /// <summary>
        /// ContatoMoni
        /// </summary>
        public List<ContatoMoni> Contatos;

        #endregion Public Fields
    }
}
