/*
 * Message-only exception for a conversion that has nothing to convert.
 */
using System;

namespace Quamevik.ConversorPadrao.Domain.Exceptions
{
    public class ConversaoVaziaException : Exception
    {
        public ConversaoVaziaException(string message) : base(message) { }
    }
}
