/*
 * Stroke-play subclass with no members beyond the shared individual entry fields.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard
{
    [DataContract]
    public sealed class IndividualStrokeLeaderBoardEntry : IndividualLeaderBoardEntryBase { }
}
