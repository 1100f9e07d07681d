/*
 * Holds the options chosen for a round: scoring type, handicap use and percentage, carryover,
 * pickups, skin value, and which stats to track. The defaults are stroke play, a percentage of
 * 100, a skin value of 1, and putts, fairways and greens tracked. The two row methods map a list
 * row index to one tracking flag in the same order, so reading and toggling a row always touch the
 * same flag.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring
{
    [DataContract]
    public class ScoringSettings
    {
        [DataMember]
        public ScoringType ScoringType { get; set; } = new StrokePlayScoringType();

        [DataMember]
        public bool IsHandicapScoring { get; set; }

        /// <summary>
        /// Whole-number percent where 100 means full handicap. RoundDetail converts it to a
        /// fraction when saving to RoundData.
        /// </summary>
        [DataMember]
        public int HandicapPercentage { get; set; } = 100;

        [DataMember]
        public bool IsCarryover { get; set; }

        [DataMember]
        public bool IsPickups { get; set; }

        // skin value may also be interpreted as skin pot amount
        [DataMember]
        public int SkinValue { get; set; } = 1;

        [DataMember]
        public bool IsTrackPutts { get; set; } = true;

        [DataMember]
        public bool IsTrackFairways { get; set; } = true;

        [DataMember]
        public bool IsTrackGreens { get; set; } = true;

        [DataMember]
        public bool IsTrackPenalties { get; set; }

        [DataMember]
        public bool IsTrackBunkers { get; set; }

        /// <summary>
        /// Rows 0 to 4 are putts, fairways, greens, penalties and bunkers. Any other row reads as
        /// not selected.
        /// </summary>
        public bool IsTrackingSelected(int row)
        {
            switch (row)
            {
                case 0:
                    return IsTrackPutts;
                case 1:
                    return IsTrackFairways;
                case 2:
                    return IsTrackGreens;
                case 3:
                    return IsTrackPenalties;
                case 4:
                    return IsTrackBunkers;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Rows outside 0 to 4 change nothing.
        /// </summary>
        public void ToggleTrackingSelect(int row)
        {
            switch (row)
            {
                case 0:
                    IsTrackPutts = !IsTrackPutts;
                    break;
                case 1:
                    IsTrackFairways = !IsTrackFairways;
                    break;
                case 2:
                    IsTrackGreens = !IsTrackGreens;
                    break;
                case 3:
                    IsTrackPenalties = !IsTrackPenalties;
                    break;
                case 4:
                    IsTrackBunkers = !IsTrackBunkers;
                    break;
            }
        }
    }
}
