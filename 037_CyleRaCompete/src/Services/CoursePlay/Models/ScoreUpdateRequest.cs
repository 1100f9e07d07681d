/*
 * A serializable request to change hole scores on a player round, with factory methods that always
 * start with a non-null list of changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    [DataContract]
    public class ScoreUpdateRequest : PlayerRoundOperation
    {
        [DataMember]
        public IList<HoleScoreChange> HoleScores { get; set; }

        public static ScoreUpdateRequest Create()
        {
            return new ScoreUpdateRequest { HoleScores = new List<HoleScoreChange>() };
        }

        /// <summary>
        /// Rejects null, so the new request holds exactly one change and never a null entry.
        /// </summary>
        public static ScoreUpdateRequest Create(HoleScoreChange holeScoreChange)
        {
            if (holeScoreChange == null)
            {
                throw new ArgumentNullException(nameof(holeScoreChange));
            }

            return new ScoreUpdateRequest { HoleScores = new List<HoleScoreChange> { holeScoreChange } };
        }
    }
}
