/*
 * Builds a round's working state from stored round data and the signed-in player: a scorecard of
 * per-hole pars and handicaps, filled-in player details, and scoring settings. The static factory
 * is the only entry point, and it sets RoundData and User before the private steps run, since
 * every step reads them. Settings flow one of two ways. When none are passed they are loaded from
 * RoundData, and when they are given they are written back into RoundData, so both agree
 * afterward.
 */
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using System;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring
{
    public class RoundDetail
    {
        public ScorecardDetail ScorecardDetail { get; private set; }

        public RoundData RoundData { get; private set; }

        public ScoringSettings ScoringSettings { get; private set; }

        // logged in user
        public Player User { get; private set; }

        /// <summary>
        /// Throws ArgumentNullException for a null round or user. A supplied scorecard is used as
        /// is, and otherwise one is built from the hole summaries. Player details are filled in
        /// before settings are handled.
        /// </summary>
        public static RoundDetail GetNewRoundDetail(RoundData roundData, Player user, ScorecardDetail scorecardDetail = null, ScoringSettings scoringSetting = null)
        {
            var roundDetail = new RoundDetail();
            roundDetail.RoundData = roundData ?? throw new ArgumentNullException(nameof(roundData));
            roundDetail.User = user ?? throw new ArgumentNullException(nameof(user));
            if (scorecardDetail == null)
            {
                roundDetail.GenerateScorecardDetailFromRoundData();
            }
            else
            {
                roundDetail.ScorecardDetail = scorecardDetail;
            }
            roundDetail.AddPlayersDetails();

            if (scoringSetting == null)
            {
                roundDetail.LoadScoringSettings();
            }
            else
            {
                roundDetail.ScoringSettings = scoringSetting;
                roundDetail.SavingScoringSettings();
            }
            return roundDetail;
        }

        private void GenerateScorecardDetailFromRoundData()
        {
            var lookup = RoundData?.HoleSummaries?.ToLookup(s => s.HoleNumber, s => new { s.Par, s.HoleHandicap });

            // With no summaries at all the lookup is null and this gives 18. An empty summary list
            // gives a non-null lookup whose LastOrDefault is 0, so the card gets 9 holes.
            int maxHoles = lookup?.Select(g => g.Key).OrderBy(k => k).LastOrDefault() ?? 18;
            // A highest hole of 7 gives 9 holes and 12 gives 18, while 27 is also cut to 18.
            int holes = maxHoles <= 9 ? 9 : 18;

            ScorecardDetail = new ScorecardDetail();
            ScorecardDetail.Pars = new System.Collections.Generic.List<int>();
            ScorecardDetail.Handicaps = new System.Collections.Generic.List<int>();
            for (int h = 0; h < holes; h++)
            {
                var holeNumber = h + 1;
                // A lookup returns an empty group for a missing key, so a hole with no summary
                // gets par 0 and handicap 0. When a hole has duplicate summaries, the first one
                // wins.
                var firstSummary = lookup?[holeNumber]?.FirstOrDefault();
                var parToHole = firstSummary?.Par ?? 0;
                var handicapToHole = firstSummary?.HoleHandicap ?? 0;
                ScorecardDetail.Pars.Add(parToHole);
                ScorecardDetail.Handicaps.Add(handicapToHole);
            }
        }

        private void AddPlayersDetails()
        {
            // Keeps the first friend for each Id, so a repeated Id does not make Dictionary.Add
            // throw.
            var friends = new System.Collections.Generic.Dictionary<int, Friend>();
            foreach (var friend in RoundData.Friends)
            {
                if (!friends.ContainsKey(friend.Id))
                {
                    friends.Add(friend.Id, friend);
                }
            }
            foreach (var team in RoundData.TeamSetup)
            {
                // players detail
                foreach (var player in team.Players)
                {
                    Model.Player p = player as Model.Player;
                    // The signed-in player's entry takes name, email and gender from User. Other
                    // players take them from the friend with the same Id, and players with no
                    // match keep what they had.
                    if (p is PlayerUser)
                    {
                        p.Name = User.Name;
                        p.Email = User.Email;
                        p.Gender = User.Gender;
                    }
                    else if (
                        friends.TryGetValue(player.Id, out Friend friend))
                    {
                        // overriding unknown friends
                        p.Name = friend.Name;
                        p.Email = friend.EmailAddress;
                        p.Gender = friend.Gender;
                    }
                }
            }
        }

        private void LoadScoringSettings()
        {
            ScoringSettings = new ScoringSettings();
            ScoringSettings.IsPickups = RoundData.Pickups;
            ScoringSettings.IsCarryover = RoundData.Carryovers;
            ScoringSettings.IsHandicapScoring = RoundData.HandicapScoring;
            // The stored value is a fraction and the cast truncates, so 0.85 becomes 85 and 0.857
            // also becomes 85.
            ScoringSettings.HandicapPercentage = (int)(RoundData.HandicapPercentage * 100);
            // Throws when the stored key has no entry in ScoringMap. The instance it returns is
            // shared with every other caller.
            ScoringSettings.ScoringType = ScoringType.GetScoringType(RoundData.ScoringType);
            ScoringSettings.SkinValue = RoundData.SkinValue;
            ScoringSettings.IsTrackBunkers = RoundData.LogBunkers;
            ScoringSettings.IsTrackFairways = RoundData.LogFairways;
            ScoringSettings.IsTrackGreens = RoundData.LogGreens;
            ScoringSettings.IsTrackPenalties = RoundData.LogPenalties;
            ScoringSettings.IsTrackPutts = RoundData.LogPutts;
        }

        private void SavingScoringSettings()
        {
            RoundData.Pickups = ScoringSettings.IsPickups;
            RoundData.Carryovers = ScoringSettings.IsCarryover;
            RoundData.HandicapScoring = ScoringSettings.IsHandicapScoring;
            // The 100d keeps the division in double, so 85 becomes 0.85 rather than 0.
            RoundData.HandicapPercentage = ScoringSettings.HandicapPercentage / 100d;
            RoundData.ScoringType = ScoringSettings.ScoringType.Key;
            RoundData.SkinValue = ScoringSettings.SkinValue;
            RoundData.LogBunkers = ScoringSettings.IsTrackBunkers;
            RoundData.LogFairways = ScoringSettings.IsTrackFairways;
            RoundData.LogGreens = ScoringSettings.IsTrackGreens;
            RoundData.LogPenalties = ScoringSettings.IsTrackPenalties;
            RoundData.LogPutts = ScoringSettings.IsTrackPutts;
        }
    }
}
