/*
 * Builds a per-player scorecard from a round's hole summaries, but only for the player-scorecard
 * scoring type; any other type gets null. Team setup supplies the players and handicaps, and the
 * round's friend list supplies profile details. Hole summaries are split by FriendId, and entries
 * with no FriendId belong to the round's user. Each player gets one gross and net entry per hole,
 * and a shared hole list records par and hole handicap. The card has 9 or 18 holes, judged from
 * the highest hole number seen.
 */
using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Scoring.Score.Game;


namespace CyleRa.CoursePlay.Extensions
{
    public static class RoundDataExtensions
    {
        /// <summary>
        /// Public, static and writable, so it affects every call. The user's row shows this name,
        /// or the player's own name if it is set to blank or null.
        /// </summary>
        public static string YourScorecardName = "You";
        public static BaseScorecard GetScorecard(this RoundData roundData)
        {
            BaseScorecard scoreCard = null;
            // Sorting lets LastOrDefault pick the highest hole number; a null summary list leaves
            // this null.
            var holeSummaries = roundData?.HoleSummaries?.OrderBy(h => h.HoleNumber);
            int holes = holeSummaries?.LastOrDefault()?.HoleNumber ?? 18;
            // Example: a highest hole of 7 gives 9 holes, and 12 gives 18; with no summaries,
            // holes is 18.
            int totalHoles = holes < 10 ? 9 : 18;

            if (roundData.ScoringType == ScoringTypeEnum.PlayerScorecard)
            {

                //create score cards based on scoring type
                Dictionary<int, double> handicapById = roundData.TeamSetup.ToDictionary(t => t.Players[0].Id, t => t.Players[0].Handicap);
                var player = roundData.TeamSetup.SelectMany(t => t.Players)
                                     .Select(p =>
                                     {
                                         // The cast truncates toward zero, so a handicap of 12.7
                                         // gives a fallback of 12.
                                         int handicap = (int)(p.Handicap);
                                         // The handicap comes from the first player of the team
                                         // that has this id; the player's own value is used only
                                         // if the lookup finds no entry.
                                         double extraStroke = handicapById.TryGetValue(p.Id, out double teamHandicap) ? teamHandicap : handicap;
                                         // The round's user needs no friend entry and keeps only
                                         // id, name and handicap.
                                         if (roundData.UserId == p.Id)
                                         {
                                             return new Scoring.Model.Player()
                                             {
                                                 Id = p.Id,
                                                 Name = !string.IsNullOrWhiteSpace(YourScorecardName) ? YourScorecardName : p.Name,
                                                 Handicap = extraStroke
                                             };
                                         }
                                         // Any other player must appear in Friends, whose fields
                                         // fill the profile; otherwise the player is dropped by
                                         // the null filter below.
                                         var friend = roundData.Friends?.FirstOrDefault(f => f.Id == p.Id);
                                         if (friend == null)
                                             return null;
                                         return new Scoring.Model.Player()
                                                  {
                                                      Id = p.Id,
                                                      Email = friend.EmailAddress,
                                                      Gender = friend.Gender,
                                                      Handicap = extraStroke,
                                                      Name = friend.Name,
                                                      PhotoUrl = friend.PhotoUrl,
                                                  };
                                     }
                                     )
                                     .Where(p => p != null)
                                     .ToList();

                PlayerScorecard playerScorecard = new PlayerScorecard();
                playerScorecard.UseHandicapScoring = roundData.HandicapScoring;
                playerScorecard.GameScoring = new List<PlayerScoring>();
                foreach (var p in player)
                {
                    PlayerScoring playerScoring = new PlayerScoring();
                    playerScoring.Player = p;
                    playerScoring.HolesScoring = new List<HoleScoring>();
                    // The user's holes are those with no FriendId, and a friend's holes are
                    // matched on FriendId, so one hole number can appear once per player.
                    IEnumerable<HoleSummary> currentHoleSummaries = null;
                    if (p.Id == roundData.UserId)
                    {
                        currentHoleSummaries = holeSummaries?.Where(h => !h.FriendId.HasValue);
                    }
                    else
                    {
                        currentHoleSummaries = holeSummaries?.Where(h => h.FriendId == p.Id);
                    }
                    // Every player gets exactly totalHoles entries, including holes with no
                    // summary, so all rows line up with the hole list.
                    for (int i = 0; i < totalHoles; i++)
                    {
                        int holeNumber = i + 1;
                        var holeSummary = currentHoleSummaries?.FirstOrDefault(h => h.HoleNumber == holeNumber);

                        //get score for hole per player
                        int score = holeSummary?.Score ?? -1;
                        // The player's handicap is truncated to an int here, and a missing summary
                        // passes a hole handicap of 0.
                        int extraStrokes = GameUtil.GetExtraStrokesForHole(holeSummary?.HoleHandicap ?? 0, (int)p.Handicap);
                        // Example: a score of 5 with 1 extra stroke nets 4.
                        int netScore = score - extraStrokes;

                        //get stroke type by par
                        Scoring.Score.StrokeType strokeType = GameUtil.GetStrokeType(holeSummary?.Par ?? score, score);

                        // A missing hole overrides the values computed above: gross becomes -1,
                        // net becomes 0 and the stroke type becomes Empty.
                        if (holeSummary == null)
                        {
                            score = -1;
                            netScore = 0;
                            strokeType = Scoring.Score.StrokeType.Empty;
                        }

                        // The stroke score repeats the gross score.
                        HoleScoring holeScoring = new HoleScoring()
                        {
                            HoleNumber = holeNumber,
                            GrossScore = score,
                            NetScore = netScore,
                            StrokeScore = score,
                            StrokeType = strokeType,
                        };
                        playerScoring.HolesScoring.Add(holeScoring);
                    }
                    playerScorecard.GameScoring.Add(playerScoring);
                }

                // Hole info takes the first summary with each number across all players, in their
                // original order because OrderBy keeps ties stable, and a missing hole gets 0 for
                // both par and handicap.
                playerScorecard.Holes = new List<IHoleInfo>();
                for (int i = 0; i < totalHoles; i++)
                {
                    int holeNumber = i + 1;
                    var holeSummary = holeSummaries?.FirstOrDefault(h => h.HoleNumber == holeNumber);
                    int par = holeSummary?.Par ?? 0;
                    int handicap = holeSummary?.HoleHandicap ?? 0;
                    HoleInfo holeInfo = new HoleInfo()
                    {
                        HoleNumber = holeNumber,
                        HolePar = par,
                        HoleHandicap = handicap
                    };
                    playerScorecard.Holes.Add(holeInfo);
                }

                scoreCard = playerScorecard;
            }
            // This is null for any scoring type other than PlayerScorecard.
            return scoreCard;
        }

    }
}
