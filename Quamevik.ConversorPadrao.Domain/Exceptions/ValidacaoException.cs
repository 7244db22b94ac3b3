/*
 * Message-only validation exception; DadosConexaoDto throws it when all connection fields are left
 * as placeholders.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class ValidacaoException : Exception
    {
        public ValidacaoException(string message) : base(message) { }
    }
}
