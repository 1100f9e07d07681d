/*
 * Individual skins for two to four players. Initialize records the carryover flag, then checks and
 * stores the skin value, then runs the individual setup. An out-of-range value throws before that
 * setup runs.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class IndividualSkinsGame : IndividualGame
    {
        public override int MinPlayerCount => 2;
        public override int MaxPlayerCount => 4;

        protected int SkinValue { get; set; }
        protected bool UseCarryovers { get; set; }

        public void Initialize(IList<IHoleInfo> holeList, IList<IPlayer> playerList, ISlopeInfo slopeInfo,
            int skinValue = 1, bool useCarryovers = true, StatTracking statTracking = null, 
            bool useHandicapScoring = false, int? handicapPercentage = 100)
        {
            UseCarryovers = useCarryovers;
            InitializeSkinValue(skinValue);
            Initialize(holeList, playerList, slopeInfo, statTracking, useHandicapScoring, handicapPercentage);
        }

        protected virtual void InitializeSkinValue(int skinValue)
        {
            // The bounds are inclusive: 1 and 100 are kept, while 0 or 101 throw
            // ArgumentException.
            if (skinValue < 1 || skinValue > 100)
                throw new ArgumentException("The skin value most be a number between 1 and 100");
            SkinValue = skinValue;
        }
    }
}
