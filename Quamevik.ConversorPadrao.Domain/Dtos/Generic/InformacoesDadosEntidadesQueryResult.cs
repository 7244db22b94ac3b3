/*
 * Generic entity row: its code and description, internal code, unit and company, free-text details
 * and an inactive flag.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos.Generic
{
    public class InformacoesDadosEntidadesQueryResult
    {
        public long CodEntidade { get; set; }
        public string Codigo{ get; set; }
        public string Descreve{ get; set; }
        public long CodInterno{ get; set; }
        public long Unidade { get; set; }
        public long Empresa{ get; set; }
        public string Detalhes{ get; set; }
        public bool Inativa{ get; set; }
    }
}
