/*
 * Message-only exception, so database connection errors can be caught apart from other failures.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class ConexaoDbException : Exception
    {
        public ConexaoDbException(string message) : base(message) { }
    }
}
