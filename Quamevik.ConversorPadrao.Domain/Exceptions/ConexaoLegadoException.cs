/*
 * Message-only exception for errors reaching the legacy source, catchable on its own.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class ConexaoLegadoException : Exception
    {
        public ConexaoLegadoException(string message) : base(message) { }
    }
}
