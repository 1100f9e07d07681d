/*
 * Actions open on a competition as bit flags; ViewLeaderboard|StartRound is 10, and None (0) means
 * no action.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.WorkflowFlags
{
    [DataContract, Flags]
    public enum CompetitionAction
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Close = 1,
        [EnumMember]
        ViewLeaderboard = 2,
        [EnumMember]
        ResumeRound = 4,
        [EnumMember]
        StartRound = 8,
    }
}
