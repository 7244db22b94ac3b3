/*
 * Gathers lists of clients, vehicle codes, product codes and legacy vehicle records. The
 * constructor creates each list, so all four start empty rather than null.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    using System.Collections.Generic;

    public class DadosConverter
    {
        public DadosConverter()
        {
            Cliente = new List<ValidacaoServicoMensalCliente>();
            CodVeiculo = new List<string>();
            CodProduto = new List<string>();
            DadosVeiculos = new List<DadosVeiculos>();
        }
        public List<ValidacaoServicoMensalCliente> Cliente { get; set; }
        public List<string> CodVeiculo { get; set; }
        public List<string> CodProduto { get; set; }
        public List<DadosVeiculos> DadosVeiculos { get; set; }
    }

    /// <summary>
    /// Pairs a legacy person code with a legacy vehicle code, both kept as text.
    /// </summary>
    public class DadosVeiculos
    {
        public string CodPessoaLegado { get; set; }
        public string CodVeiculosLegado { get; set; }

    }
}
