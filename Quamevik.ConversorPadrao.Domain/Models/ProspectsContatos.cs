/*
 * Holds one contact in typed form. Nascimento is a non-nullable DateTime, so a contact with no
 * birth date still carries DateTime.MinValue, and CodMigracao starts at 0.
 */
using System;
namespace Quamevik.ConversorPadrao.Domain.Models
{
    public class ProspectsContatos
    {
        public string CodCliente { get; set; }
        public string Nome { get; set; }
        public string Fone1 { get; set; }
        public string Fone2 { get; set; }
        public string Celular { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Skype { get; set; }
        public DateTime Nascimento { get; set; }
        public string Setor { get; set; }
        public string Funcao { get; set; }
        public string Observacoes { get; set; }
        public int CodMigracao { get; set; }
    }
}
