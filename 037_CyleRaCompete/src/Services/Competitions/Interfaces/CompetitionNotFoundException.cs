/*
 * Exception type with no message, signalling that a competition lookup found nothing.
 */
using System;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    public class CompetitionNotFoundException : Exception
    {
        public CompetitionNotFoundException() : base() { }
    }
}
