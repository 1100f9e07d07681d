/*
 * Holds Stableford points for each hole result, from condor down to other, with defaults of 6, 5,
 * 4, 3, 2, 1 and 0. ToString writes the seven values comma-separated in that order, and TryParse
 * reads the same text back, so settings round-trip through a string.
 */
using System;

namespace CyleRa.CoursePlay.Scoring
{
    public class StablefordSettings
    {
        public readonly int CondorPoints;
        public readonly int AlbatrossPoints;
        public readonly int EaglePoints;
        public readonly int BirdiePoints;
        public readonly int ParPoints;
        public readonly int BogeyPoints;
        public readonly int OtherPoints;

        public StablefordSettings(int condorPoints = 6, int albatrossPoints = 5, int eaglePoints = 4, int birdiePoints = 3, int parPoints = 2, int bogeyPoints = 1, int otherPoints = 0)
        {
            this.CondorPoints = condorPoints;
            this.AlbatrossPoints = albatrossPoints;
            this.EaglePoints = eaglePoints;
            this.BirdiePoints = birdiePoints;
            this.ParPoints = parPoints;
            this.BogeyPoints = bogeyPoints;
            this.OtherPoints = otherPoints;
        }

        /// <summary>
        /// Needs at least seven comma-separated integers. Extra parts are ignored, while fewer
        /// parts or non-numeric parts throw.
        /// </summary>
        private StablefordSettings(string stringValue)
        {
            var split = stringValue.Split(',');
            CondorPoints = int.Parse(split[0]);
            AlbatrossPoints = int.Parse(split[1]);
            EaglePoints = int.Parse(split[2]);
            BirdiePoints = int.Parse(split[3]);
            ParPoints = int.Parse(split[4]);
            BogeyPoints = int.Parse(split[5]);
            OtherPoints = int.Parse(split[6]);
        }

        public override string ToString()
        {
            return $"{CondorPoints},{AlbatrossPoints},{EaglePoints},{BirdiePoints},{ParPoints},{BogeyPoints},{OtherPoints}";
        }

        /// <summary>
        /// Sets result to null instead of throwing on null, short or malformed input. There is no
        /// success flag, so callers test result for null. For example, "6,5,4,3,2,1,0" gives the
        /// defaults.
        /// </summary>
        public static void TryParse(string value, out StablefordSettings result)
        {
            try
            {
                result = new StablefordSettings(value);
            }
            catch
            {
                result = null;
            }
        }
    }
}
