/*
 * Exception that carries only a message, handed unchanged to the base Exception constructor.
 */
using System;

namespace PredBase.Exceptions
{
    public class EOFException : Exception
    {
        public EOFException(String Message) : base (Message)
        {
        }
    }
}
