/*
 * User inactive flag with the date of inactivation.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Dtos
{
    public class UsuarioInativoResult
    {
        public DateTime DataInativacao { get; set; }
        public bool Inativo { get; set; }
    }
}
