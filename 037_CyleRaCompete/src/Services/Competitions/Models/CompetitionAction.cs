/*
 * Flag set of competition actions; each member is a distinct power of two, so Join | Share is 65.
 */
using System;

namespace CyleRa.Compete.Services.Competitions.Models
{
    [Flags]
    public enum CompetitionAction
    {
        None = 0,

        Join = 1,
        Leave = 2,
        Edit = 4,
        RemoveEntry = 8,

        Cancel = 16,
        Close = 32,

        Share = 64,

        StartRound = 128,
        ResumeRound = 256,
    }
}
