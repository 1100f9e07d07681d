/*
 * Extends a player round with lookup of a hole by its number. The lookup table is built lazily
 * from Holes on the first GetRoundHole call and kept afterwards. Any code that changes Holes must
 * call HolesDidChange, or lookups return the old holes. The table is marked to be ignored by
 * serialization, so it is never sent or stored with the round.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    [DataContract]
    public class PlayerRound : PlayerRoundDetail
    {
        [IgnoreDataMember]
        protected IDictionary<int, PlayerRoundHole> HoleScores { get; set; }

        public void HolesDidChange()
        {
            // Clearing the cache makes the next GetRoundHole rebuild it from the current Holes.
            HoleScores = null;
        }

        public PlayerRoundHole GetRoundHole(int holeNumber)
        {
            if (HoleScores == null)
            {
                HoleScores = BuildHoleScores();
            }

            if (HoleScores.TryGetValue(holeNumber, out PlayerRoundHole playerRoundHole))
                return playerRoundHole;

            // A hole number missing from the round, for example 19 on an 18 hole round, gives
            // null.
            return null;
        }

        protected IDictionary<int, PlayerRoundHole> BuildHoleScores()
        {
            var scores = new Dictionary<int, PlayerRoundHole>();
            // A null Holes gives an empty table, so every lookup returns null instead of failing.
            var holes = Holes ?? new List<PlayerRoundHole>();

            foreach (var hole in holes)
                scores.Add((int)hole.HoleNumber, hole);

            return scores;
        }
    }
}
