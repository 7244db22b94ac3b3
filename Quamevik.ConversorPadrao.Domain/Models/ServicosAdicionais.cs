/*
 * Holds one service definition as public fields with accented identifiers such as Descrição and
 * Sábado; code that binds by name must use these exact spellings.
 */
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ServicosAdicionais
    {
        public int CodInterno;

        public string Descrição;

        public int CentroResultados;

        public string TextoNF;

        public string DocumentoOrçamento;

        public int CentroResultadosCrédito;

        public bool Inativo;

        public decimal PercentualComodato;

        public string CNAE;

        public bool NãoCobraProporcional;
        public bool PercentualVeículo;
        public decimal PercentualAplicado;
        public bool FaturaHora;
        /// <summary>
        /// Segunda through Feriado hold one decimal per weekday plus one for holidays, each
        /// starting at 0. Separate Trabalha flags exist for Saturday, Sunday and holidays.
        /// </summary>
        public decimal Segunda;
        public decimal Terça;
        public decimal Quarta;
        public decimal Quinta;
        public decimal Sexta;
        public decimal Sábado;
        public decimal Domingo;
        public decimal Feriado;
        public bool TrabalhaSábado;
        public bool TrabalhaDomingo;
        public bool TrabalhaFeriado;
        public bool TrabalhaFeriadoIndepente;
    }
}
