/*
 * Message-only exception for spreadsheet validation errors, separate from ValidacaoException.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class ValidacaoPlanilhaException : Exception
    {
        public ValidacaoPlanilhaException(string message) : base(message) { }
    }
}
