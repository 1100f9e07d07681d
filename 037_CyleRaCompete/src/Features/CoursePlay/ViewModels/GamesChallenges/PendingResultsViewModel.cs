using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Golf.Abstractions.Models.Money;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using GamesChallengesModel = CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges
{
    public interface IPendingResultsViewManager : IBaseViewManager
    {
        void UpdateUI();

        Task<bool> HasNotificationPermissionAsync();
    }

    /// <summary>
    /// A golfer as shown on a results card: name, initials and photo.
    /// </summary>
    public class PlayerCard : ViewItem
    {
        public string Name { get; set; }

        public string PlayerInitials { get; set; }

        public string ProfileImageUri { get; set; }
    }

    /// <summary>
    /// One golfer's card: totals over the round's side games and a result per game and stage.
    /// </summary>
    public class PendingResultPlayerCard : PlayerCard
    {
        public int GrossStrokes { get; set; }

        public decimal NetStrokes { get; set; }

        public bool IsCurrentUser { get; set; }

        /// <summary>
        /// False while a challenge on a stage the golfer plays in is still open.
        /// </summary>
        public bool IsFinalized { get; set; }

        /// <summary>
        /// The side games carry no earnings, so this stays empty and the podium hides it.
        /// </summary>
        public string EarningsLabelText { get; set; } = string.Empty;

        public IList<PlayerChallengeResult> ChallengeResults { get; } = new List<PlayerChallengeResult>();
    }

    public class PlayerChallengeResult
    {
        public string ChallengeName { get; set; }

        public string NetEarnings { get; set; } = string.Empty;

        public string ToParHeaderText { get; set; }

        public string GameIconUrl { get; set; }

        public IList<PlayerStageResult> StageResults { get; } = new List<PlayerStageResult>();
    }

    public class PlayerStageResult
    {
        public string StageName { get; set; }

        public string Position { get; set; }

        public string ToParValue { get; set; }

        public Money NetEarnings { get; set; }

        public string NetEarningsValue { get; set; } = string.Empty;
    }

    /// <summary>
    /// Builds a card per golfer from the leaderboards of the round's side games, best net total
    /// first.
    /// </summary>
    public class PendingResultsViewModel : BaseViewModel
    {
        public static Color EarningsLabelTextColor { get; } = Color.FromArgb(0x05, 0x96, 0x69);

        protected IPendingResultsViewManager ViewManager => BaseViewManager as IPendingResultsViewManager;

        protected Task<GamesChallengesModel> SideGamesTask { get; }

        public IList<PendingResultPlayerCard> PlayerCards { get; protected set; } = new List<PendingResultPlayerCard>();

        public PendingResultPlayerCard UserPlayerCard => PlayerCards.FirstOrDefault(x => x.IsCurrentUser);

        /// <summary>
        /// True while any golfer's results are still open.
        /// </summary>
        public bool IsPending => PlayerCards.Any(x => !x.IsFinalized);

        public bool ShowPodiumView => !IsPending && PlayerCards.Count > 0;

        /// <summary>
        /// True until the first update has been shown.
        /// </summary>
        public bool FirstView { get; protected set; } = true;

        public bool HasNotificationPermission { get; protected set; }

        public PendingResultsViewModel(Task<GamesChallengesModel> sideGamesTask, IPendingResultsViewManager viewManager) : base(viewManager)
        {
            SideGamesTask = sideGamesTask;
        }

        public void Initialize()
        {
            ExecuteLoadingTask(async () =>
            {
                var sideGames = SideGamesTask == null ? null : await SideGamesTask;
                HasNotificationPermission = await ViewManager.HasNotificationPermissionAsync();
                PlayerCards = BuildPlayerCards(sideGames);

                RunOnUiThread(() =>
                {
                    ViewManager.UpdateUI();
                    FirstView = false;
                });
            });
        }

        protected virtual IList<PendingResultPlayerCard> BuildPlayerCards(GamesChallengesModel sideGames)
        {
            var cards = new Dictionary<string, PendingResultPlayerCard>();

            foreach (var game in sideGames?.SideGames ?? new List<CyleRa.Compete.Services.CoursePlay.Models.GameChallenge>())
            {
                foreach (var stage in game.GameStages ?? new List<CyleRa.Compete.Services.CoursePlay.Models.GameStage>())
                {
                    foreach (var entry in stage.LeaderBoardEntries ?? new List<IndividualLeaderBoardEntryBase>())
                    {
                        var key = entry.PlayerProfile?.CustomerId.ToString() ?? entry.DisplayName;
                        if (key == null)
                        {
                            continue;
                        }

                        if (!cards.TryGetValue(key, out var card))
                        {
                            card = new PendingResultPlayerCard
                            {
                                Name = entry.GetShortName(),
                                PlayerInitials = entry.GetInitials(),
                                ProfileImageUri = entry.PlayerProfile?.AvatarUri,
                                IsFinalized = true
                            };
                            cards.Add(key, card);
                        }

                        // The card's totals are the round's: those of the stage over the most holes.
                        card.GrossStrokes = Math.Max(card.GrossStrokes, entry.GrossTotalStrokes);
                        card.NetStrokes = Math.Max(card.NetStrokes, entry.NetTotalStrokes);

                        var challenge = card.ChallengeResults.FirstOrDefault(x => x.ChallengeName == game.Name);
                        if (challenge == null)
                        {
                            challenge = new PlayerChallengeResult
                            {
                                ChallengeName = game.Name,
                                ToParHeaderText = "TO PAR",
                                GameIconUrl = game.GameIconUrl
                            };
                            card.ChallengeResults.Add(challenge);
                        }

                        challenge.StageResults.Add(new PlayerStageResult
                        {
                            StageName = stage.Description,
                            Position = entry.GetPositionLabel(),
                            ToParValue = entry.GetScoreLabel()
                        });

                        if (stage.ChallengeStatus == ChallengeStatus.Pending || stage.ChallengeStatus == ChallengeStatus.Open)
                        {
                            card.IsFinalized = false;
                        }
                    }
                }
            }

            return cards.Values.OrderBy(x => x.NetStrokes).ThenBy(x => x.GrossStrokes).ToList();
        }
    }
}
