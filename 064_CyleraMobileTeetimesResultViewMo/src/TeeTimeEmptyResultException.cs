/*
 * Defines an exception type with only a parameterless constructor and no message.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public class TeeTimeEmptyResultException : Exception
    {
        public TeeTimeEmptyResultException() { }
    }
}
