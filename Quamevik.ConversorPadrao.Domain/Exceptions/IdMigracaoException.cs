/*
 * Message-only exception for migration id problems; no inner exception is kept.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class IdMigracaoException : Exception
    {
        public IdMigracaoException(string message) : base(message) { }
    }
}
