/*
 * Loads a round scorecard through the view manager's scorecard provider and turns it into the view
 * items a scorecard grid binds to: a row of holes, a column of players, a column of totals and a
 * player-by-column matrix of scores. Each reload runs in a fixed order: the persisted tooltip flag
 * is read, the scorecard is fetched or reused, every item collection is rebuilt, and only then is
 * the view manager told to refresh. Out and in subtotal columns are inserted at the same positions
 * in both the hole row and the score matrix, so the two stay aligned. Guest players get a tap
 * action that leads to editing their details and sending an updated player round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScorecardViewModel : BaseViewModel
    {
        /// <summary>
        /// Whether guest players should get the tooltip; read from the local cache on each reload
        /// and cleared once a tooltip has been shown.
        /// </summary>
        protected bool showToolTip;

        /// <summary>
        /// Cache key under which the tooltip flag is persisted, so the tooltip appears only until
        /// it has been shown once.
        /// </summary>
        protected const string ToolTipKey = "scoreCardToolTipKey";

        protected new IRoundScorecardViewManager ViewManager => base.BaseViewManager as IRoundScorecardViewManager;

        protected IBlobCache Cache => BlobCache.LocalMachine;

        public RoundScorecard RoundScorecard { get; protected set; }

        public IList<ViewItem> HolesItems { get; protected set; }

        public IList<ViewItem> PlayerItems { get; protected set; }

        public IList<ViewItem> TotalsItems { get; protected set; }

        public Matrix<ViewItem> ScoresMatrix { get; protected set; }

        public int HoleCount => RoundScorecard?.HoleDetails?.Count ?? 0;

        public int PlayerCount => RoundScorecard?.Scorecards?.Count ?? 0;

        /// <summary>
        /// Falls back to stroke play when no scorecard is loaded yet.
        /// </summary>
        public ScoringFormat ScoringFormat => RoundScorecard?.ScoringFormat ?? CyleRa.Compete.Services.CoursePlay.Models.ScoringFormat.Stroke;

        /// <summary>
        /// Rows are players (N) and columns are holes plus any out and in subtotal columns (M).
        /// </summary>
        public int ScoresRows => ScoresMatrix?.N ?? 0;

        public int ScoresColumns => ScoresMatrix?.M ?? 0;

        public string? TitleText => RoundScorecard?.CompetitionName;

        public string? SubtitleText => RoundScorecard?.CourseName;

        public bool Score1Hidden => false;

        public bool Score2Hidden => false;

        /// <summary>
        /// The third score slot is shown only for Stableford rounds, where it holds points.
        /// </summary>
        public bool Score3Hidden => ScoringFormat != CyleRa.Compete.Services.CoursePlay.Models.ScoringFormat.Stableford;

        public RoundScorecardViewModel(IRoundScorecardViewManager viewManager)
            : base(viewManager)
        {
        }

        public void Initialize()
        {
            // Forces a fetch so the first display never reuses a scorecard left over from an
            // earlier load.
            ReloadView(forceFetch: true);
        }

        protected void ReloadView(bool forceFetch = false)
        {
            ExecuteLoadingTask(() => ReloadAsync(forceFetch));
        }

        protected async Task ReloadAsync(bool forceFetch)
        {
            // The flag must be loaded before the items are built, because BuildPlayerItems reads
            // it to decide tooltip and animation state.
            await LoadToolTipFlagAsync();

            await RefreshData(forceFetch);

            BuildScorecardItems();

            // UI notifications are sent only after every collection has been rebuilt, so the view
            // never reads a mix of old and new items.
            RunOnUiThread(ViewManager.UpdateUi);
            RunOnUiThread(ViewManager.OnScorecardUpdated);
        }

        protected virtual async Task LoadToolTipFlagAsync()
        {
            try
            {
                // A missing key is created as true, so the tooltip is shown the first time. If the
                // cache read fails, the field keeps its previous value.
                showToolTip = await Cache.GetOrCreateObject(ToolTipKey, () => true);
            }
            catch { }
        }

        protected virtual void SetToolTipFlag()
        {
            // The field is cleared at once so that guests processed later in the same build see
            // false. The cache write runs in the background and is not awaited.
            showToolTip = false;
            try
            {
                Task.Run(() => Cache.InsertObject(ToolTipKey, false));
            }
            catch { }
        }

        protected virtual async Task RefreshData(bool forceFetch = false)
        {
            await GetRoundScorecard(forceFetch);
        }

        protected virtual async Task GetRoundScorecard(bool forceFetch = false)
        {
            var scorecard = RoundScorecard;
            // An already loaded scorecard is reused unless a fetch is forced.
            if (scorecard is null || forceFetch)
            {
                scorecard = await ViewManager.ScorecardProvider?.GetRoundScorecard();
            }

            RoundScorecard = scorecard;
        }

        protected virtual void BuildScorecardItems()
        {
            HolesItems = BuildHolesItems();
            PlayerItems = BuildPlayerItems();
            TotalsItems = BuildTotalsItems();
            ScoresMatrix = BuildScoresMatrix();
        }

        protected IList<ViewItem>? BuildHolesItems()
        {
            if (RoundScorecard?.HoleDetails is null)
            {
                return null;
            }

            var holeItems = new List<ViewItem>();

            foreach (var holeDetail in RoundScorecard.HoleDetails)
            {
                holeItems.Add(new ScorecardHoleItem
                {
                    Data = holeDetail
                });
            }

            if (RoundScorecard.HasOutTotals)
            {
                // Places the out subtotal after the ninth hole. For 18 holes it lands at index 9;
                // with nine holes or fewer it is appended at the end.
                var position = Math.Min(9, holeItems.Count);
                holeItems.Insert(position, new ScorecardHoleOutItem
                {
                    Data = new HoleDetail
                    {
                        HolePar = RoundScorecard.ParsOut
                    }
                });
            }

            if (RoundScorecard.HasInTotals)
            {
                // The in subtotal always goes last, after any out item. For 18 holes with both
                // totals, it lands at index 19, giving 20 items.
                var position = holeItems.Count;
                holeItems.Insert(position, new ScorecardHoleInItem
                {
                    Data = new HoleDetail
                    {
                        HolePar = RoundScorecard.ParsIn
                    }
                });
            }

            return holeItems;
        }

        protected IList<ViewItem>? BuildPlayerItems()
        {
            if (RoundScorecard?.Scorecards is null)
            {
                return null;
            }

            var playerItems = new List<ViewItem>();

            // Copies the flag before the loop, because SetToolTipFlag clears the field during the
            // loop.
            bool showToolTip = this.showToolTip;

            for (int i = 0; i < PlayerCount; i++)
            {
                var scorecard = RoundScorecard.Scorecards[i];

                var item = new ScorecardPlayerItem
                {
                    Data = scorecard.Player
                };

                // Reads the live field, so only the first guest gets the tooltip, while every
                // guest gets the animation from the copied value when the flag started true.
                item.NeedToShowTooltip = item.IsGuest && this.showToolTip;
                item.NeedGuestAnimation = item.IsGuest & showToolTip;

                if (item.NeedToShowTooltip)
                {
                    SetToolTipFlag();
                }

                if (item.IsGuest)
                {
                    // Captures this iteration's scorecard so the tap opens options for that
                    // specific guest.
                    item.Click = () =>
                    {
                        ShowGuestOptions(scorecard);
                    };
                }

                playerItems.Add(item);
            }

            return playerItems;
        }

        protected IList<ViewItem>? BuildTotalsItems()
        {
            if (RoundScorecard?.Scorecards is null)
            {
                return null;
            }

            var totalsItems = new List<ViewItem>();

            for (int i = 0; i < PlayerCount; i++)
            {
                var scorecard = RoundScorecard.Scorecards[i];

                var item = new ScorecardScoreTotalItem
                {
                    Data = new HoleScore
                    {
                        GrossScore = scorecard.GrossScoreTotal,
                        NetScore = scorecard.NetScoreTotal,
                        PointsScore = scorecard.StablefordScoreTotal
                    }
                };

                // Hook for subclasses, called with the player's row index after the totals are
                // set.
                ConfigureScoreTotalItem(item, i);

                totalsItems.Add(item);
            }

            return totalsItems;
        }

        protected Matrix<ViewItem>? BuildScoresMatrix()
        {
            if (RoundScorecard?.HoleDetails is null || RoundScorecard?.Scorecards is null)
            {
                return null;
            }

            //build the scores matrix
            var n = PlayerCount;
            // Columns start as one per hole and grow by one for each subtotal column, matching
            // BuildHolesItems.
            var m = HoleCount;
            var outIndex = -1;
            if (RoundScorecard.HasOutTotals)
            {
                // For 18 holes with both totals: outIndex 9, then inIndex 19, and m becomes 20.
                outIndex = Math.Min(9, m);
                m++;
            }

            var inIndex = -1;
            if (RoundScorecard.HasInTotals)
            {
                inIndex = m;
                m++;
            }

            var matrix = new Matrix<ViewItem>(n, m);

            for (int i = 0; i < n; i++)
            {
                var playerScorecard = RoundScorecard.Scorecards[i];

                for (int j = 0; j < m; j++)
                {
                    //not a proper score index
                    if (j == outIndex || j == inIndex)
                    {
                        // Subtotal columns are skipped here and filled after the row's hole loop.
                        continue;
                    }

                    // Maps a matrix column back to a score position by subtracting the subtotal
                    // columns before it. For example, column 10 with outIndex 9 gives offset 1 and
                    // score index 9, the tenth hole.
                    var offset = 0;
                    if (outIndex != -1 && j > outIndex)
                    {
                        offset++;
                    }
                    if (inIndex != -1 && j > inIndex)
                    {
                        offset++;
                    }

                    ScorecardScoreItem? item = null;

                    var scoreIndex = j - offset;
                    // Scores are looked up by position in the player's list. A column with no
                    // score at that position gets a disabled placeholder item instead.
                    if (playerScorecard.Scores.IsIndexValid(scoreIndex))
                    {
                        var score = playerScorecard.Scores[scoreIndex];

                        item = CreateScoreItem(playerScorecard, score);
                        item.PlayerRoundId = playerScorecard.ScorecardId;

                        // Hook for subclasses, called with the item's row and matrix column.
                        ConfigureScoreItem(item, new IndexPair(i, j));
                    }

                    if (item is null)
                    {
                        item = new ScorecareNullScoreItem
                        {
                            Enabled = false
                        };
                    }

                    matrix[i, j] = item;
                }

                // Fills the out cell with the player's front subtotals; it overwrites nothing,
                // because the hole loop skipped that column.
                if (outIndex != -1)
                {
                    var item = new ScorecardScoreOutInItem
                    {
                        Data = new HoleScore
                        {
                            GrossScore = playerScorecard.GrossScoreOut,
                            NetScore = playerScorecard.NetScoreOut,
                            PointsScore = playerScorecard.StablefordScoreOut
                        }
                    };

                    ConfigureOutInScoreItem(item, new IndexPair(i, outIndex));

                    matrix[i, outIndex] = item;
                }
                if (inIndex != -1)
                {
                    var item = new ScorecardScoreOutInItem
                    {
                        Data = new HoleScore
                        {
                            GrossScore = playerScorecard.GrossScoreIn,
                            NetScore = playerScorecard.NetScoreIn,
                            PointsScore = playerScorecard.StablefordScoreIn
                        }
                    };

                    ConfigureOutInScoreItem(item, new IndexPair(i, inIndex));

                    matrix[i, inIndex] = item;
                }
            }

            return matrix;
        }

        /// <summary>
        /// Accepts any string, including an empty one.
        /// </summary>
        public bool IsValidGuestEmail(string email) => true;

        protected virtual ScorecardScoreItem CreateScoreItem(PlayerScorecard playerScorecard, HoleScore holeScore)
        {
            var item = new ScorecardScoreItem
            {
                Data = holeScore
            };

            return item;
        }

        /// <summary>
        /// Empty by default. Subclasses can style individual score cells by their position.
        /// </summary>
        protected virtual void ConfigureScoreItem(ScorecardScoreItem scoreItem, IndexPair indexPath)
        {
        }

        protected virtual void ConfigureOutInScoreItem(ScorecardScoreOutInItem scoreItem, IndexPair indexPath)
        {
        }

        protected virtual void ConfigureScoreTotalItem(ScorecardScoreTotalItem scoreItem, int index)
        {
        }

        protected virtual void ShowGuestOptions(PlayerScorecard scorecard)
        {
            // Builds a sheet with one action that opens the guest editor and one cancel action; it
            // is presented on the UI thread.
            var alert = new Alert.Builder()
                .SetStyle(AlertStyle.Sheet)
                .SetTitle(TextResource.ScorecardGuestOptionsTitle)
                .AddAction(
                    title: TextResource.ScorecardGuestOptionShareText,
                    style: AlertActionStyle.Default,
                    actionHandler: (action) =>
                    {
                        ShowEditGuest(scorecard);
                    }
                )
                .AddAction(
                    title: TextResource.DialogActionCancel,
                    style: AlertActionStyle.Cancel
                )
                .Build();

            RunOnUiThread(() =>
            {
                AlertUtil.PresentAlert(alert);
            });
        }
 
        protected virtual void ShowEditGuest(PlayerScorecard scorecard)
        {
            RunOnUiThread(()=> {
                ViewManager.ShowEditGuestView(scorecard);            
            });
           
        }
        public void UpdateGuestPlayerRound(PlayerScorecard guestInfo)
        {
            // The request is built from the player's round detail, with the email taken from the
            // player, which may have just been edited.
            var request=guestInfo.PlayerRoundDetail.CreateUpdateRoundRequest();
            request.PlayerEmailAddress = guestInfo.Player.Email;
            var playerRoundId = guestInfo.PlayerRoundDetail?.PlayerRoundId ?? 0;
            // Runs in the background without being awaited. The loading flag covers the call, and
            // any failure is passed to HandleError instead of escaping the task.
            Task.Run(async () => {
                IsLoading = true;
                try
                {
                    await ViewManager.ScorecardProvider.UpdatePlayerRoundAsync(playerRoundId , request);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                finally
                {
                    IsLoading = false;
                }
            });

        }
    }
}
