/*
 * Exception that carries only a caller-supplied message and adds no other data.
 */
using System;

namespace CyleRa.Business.Services.CyleraAPI
{
    public class MissingTokenException : Exception
    {
        public MissingTokenException(string message) : base(message)
        { }
    }
}
