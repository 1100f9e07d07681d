/*
 * Team skins setup. Initialize stores the carryover flag, then validates and stores the skin
 * value, then runs the team setup. A bad skin value throws before the team setup runs.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public class TeamSkinsGame : TeamGame
    {
        public override int MinPlayerCount => 3;
        public override int MaxPlayerCount => 4;

        protected int SkinValue { get; set; }
        protected bool UseCarryovers { get; set; }

        public void Initialize(IList<IHoleInfo> holeList, IList<ITeam> teamList, ISlopeInfo slopeInfo,
            int skinValue = 1, bool useCarryovers = true, StatTracking statTracking = null,
            bool useHandicapScoring = false, int? handicapPercentage = 100)
        {
            UseCarryovers = useCarryovers;
            InitializeSkinValue(skinValue);
            // This call resolves to TeamGame's six-parameter overload because its fourth argument
            // is a StatTracking, not an int.
            Initialize(holeList, teamList, slopeInfo, statTracking, useHandicapScoring, handicapPercentage);
        }

        protected virtual void InitializeSkinValue(int skinValue)
        {
            // The bounds are inclusive: 1 and 100 pass, while 0 or 101 throw ArgumentException.
            if (skinValue < 1 || skinValue > 100)
                throw new ArgumentException("The skin value most be a number between 1 and 100");
            SkinValue = skinValue;
        }
    }
}
