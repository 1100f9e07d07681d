/*
 * Turns player round hole data into the pieces that concrete scorecard providers assemble:
 * distinct hole counts, hole descriptions, per-hole scores, score lists padded to a full round,
 * and player profiles. Subclasses supply GetRoundScorecard and call these virtual helpers. The
 * per-player hole lists feed both the score conversion and the hole detail conversion. Hole
 * details merged across several players are ordered and de-duplicated by hole number through the
 * private comparer. UpdatePlayerRoundAsync does nothing unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;

namespace CyleRa.Compete.Services.CoursePlay.Providers
{
    public abstract class BaseRoundScorecardProvider : IRoundScorecardProvider
    {
        public abstract Task<RoundScorecard> GetRoundScorecard();

        /// <summary>
        /// Counts distinct hole numbers across every player, not holes per player, so one player
        /// with holes 1 to 9 and another with holes 1 to 18 give a count of 18.
        /// </summary>
        protected virtual int GetHoleNumberCount(IList<PlayerRoundDetail> playerRounds)
        {
            var allHoleNumbers = new HashSet<byte>(playerRounds.SelectMany(x => x.Holes).Select(x => x.HoleNumber));
            return allHoleNumbers.Count;
        }

        protected virtual IList<HoleDetail> GetHoleDetails(IList<PlayerRoundHole> roundHoles)
        {
            HoleDetail ToHoleDetail(PlayerRoundHole roundHole)
            {
                return new HoleDetail
                {
                    HoleNumber = roundHole.HoleNumber,
                    HolePar = roundHole.Par,
                    HoleHandicap = roundHole.HoleHandicap,
                };
            }

            if (roundHoles == null)
            {
                return null;
            }

            return roundHoles.Select(ToHoleDetail)?.ToList();
        }

        /// <summary>
        /// Merges each player's hole details into one list sorted by hole number. The set compares
        /// only hole numbers, so a hole first added by an earlier player keeps that player's par
        /// and handicap, and later copies of the same hole number are dropped.
        /// </summary>
        protected virtual IList<HoleDetail> GetHoleDetails(IList<PlayerRoundDetail> playerRounds)
        {
            if (playerRounds == null)
            {
                return null;
            }

            var holeDetails = new SortedSet<HoleDetail>(new HoleDetailComparer());
            foreach (PlayerRoundDetail playerRound in playerRounds)
            {
                IList<HoleDetail> playerRoundHoleDetails = GetHoleDetails(playerRound.Holes);
                holeDetails.UnionWith(playerRoundHoleDetails);
            }

            return holeDetails.ToList();
        }

        protected virtual IList<HoleScore> GetHoleScores(IList<PlayerRoundHole> roundHoles)
        {
            HoleScore ToHoleScore(PlayerRoundHole roundHole)
            {
                var holeScore = new HoleScore
                {
                    HoleNumber = roundHole.HoleNumber,
                    GrossScore = roundHole.GrossStrokes,
                    GrossToPar = roundHole.GetGrossToPar(),
                };
                holeScore.NetScore = roundHole.NetStrokes;
                holeScore.NetToPar = roundHole.GetNetToPar();
                holeScore.PointsScore = roundHole.Points;
                holeScore.StrokeAdjustment = roundHole.StrokeAdjustment;

                return holeScore;
            }

            if (roundHoles == null)
            {
                return null;
            }

            return roundHoles.Select(ToHoleScore)?.ToList();
        }

        /// <summary>
        /// Expands a partial score list to numberOfHoles entries by placing each score at index
        /// HoleNumber - 1 and filling the remaining slots with empty HoleScore objects, so each
        /// hole number must lie between 1 and numberOfHoles. With 18 holes and scores for holes 1
        /// to 9, the result has 18 entries, and slots 10 to 18 hold defaults. A list that already
        /// has at least numberOfHoles entries is returned unchanged, in its own order.
        /// </summary>
        protected virtual IList<HoleScore> GetPaddedHoleScores(int numberOfHoles, IList<HoleScore> holeScores)
        {
            if (holeScores == null)
            {
                return null;
            }

            if (numberOfHoles > holeScores.Count)
            {
                var paddedHoleScores = new HoleScore[numberOfHoles];
                for (int i = 0; i < numberOfHoles; i++)
                {
                    paddedHoleScores[i] = new HoleScore();
                }

                foreach (HoleScore holeScore in holeScores)
                {
                    paddedHoleScores[holeScore.HoleNumber - 1] = holeScore;
                }

                holeScores = paddedHoleScores.ToList();
            }

            return holeScores;
        }

        /// <summary>
        /// Builds the display profile from a customer record. The avatar path is turned into a full
        /// URL by PhotoHelper, and Email is filled only for guest summaries; every other customer
        /// type gets an empty string.
        /// </summary>
        protected virtual PlayerProfile GetPlayerProfile(CustomerBase customerProfile)
        {
            var photoUri = PhotoHelper.GetPhotoUrl(customerProfile?.AvatarUri);
            return new PlayerProfile
            {
                FirstName = customerProfile?.FirstName,
                LastName = customerProfile?.LastName,
                PhotoUri = photoUri,
                CustomerType = customerProfile.CustomerType,
                Gender = customerProfile.Gender,
                Email = (customerProfile as GuestProfileSummary)?.EmailAddress ?? string.Empty
            };
        }

        public virtual Task UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request)
        {
            return Task.CompletedTask;
        }

        private class HoleDetailComparer : IComparer<HoleDetail>
        {
            /// <summary>
            /// Orders details by hole number alone and treats a null detail or a null number as 0,
            /// so two details with the same hole number count as equal.
            /// </summary>
            public int Compare(HoleDetail x, HoleDetail y)
            {
                int xHole = x?.HoleNumber ?? 0;
                int yHole = y?.HoleNumber ?? 0;
                return xHole.CompareTo(yHole);
            }
        }
    }
}
