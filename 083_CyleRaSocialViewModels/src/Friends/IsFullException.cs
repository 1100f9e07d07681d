/*
 * Parameterless exception type that adds no message or data of its own.
 */
using System;

namespace CyleRa.Social.ViewModels.Friends
{
    public class IsFullException : Exception
    {
        public IsFullException() : base() { }
    }
}
