/*
 * Identifies a duplicata by number, letter, client or supplier code and migration id; passed to
 * the IDuplicatasRepositorio count methods.
 */
namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class DuplicataDados
    {
        public string Numero { get; set; }
        public string Letra { get; set; }
        public string CodClienteFornecedor { get; set; }
        public int CodMigracao { get; set; }
    }
}
