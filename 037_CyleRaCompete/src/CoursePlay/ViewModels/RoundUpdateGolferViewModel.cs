/*
 * Lets the user change one golfer's tee marker in a round and move that golfer's round to another
 * tee group. The golfer comes from the view manager's GolferItem. On activation the currently
 * played marker is picked, and one row per course marker is built with only that row checked.
 * Tapping a different marker marks the screen as changed, which enables the primary save action.
 * Saving sends an update request with the chosen marker name through IRoundScoringService and
 * closes the view. The change-group helpers label groups, supply an extra empty group after the
 * last one, and swap the round into the tapped group before scheduling a round-game refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundUpdateGolferViewModel : BaseViewModel
    {
        /// <summary>
        /// Blocks a second save while one is in flight, and only SaveItemSelections uses it.
        /// </summary>
        private bool isLoading;

        #region Dependencies

        protected IRoundUpdateGolferViewManager ViewManager => BaseViewManager as IRoundUpdateGolferViewManager;

        protected IRoundGameManager RoundGameManager { get; }

        protected IRoundScoringService RoundScoringService { get; }

        #endregion

        #region Properties

        /// <summary>
        /// Compared by reference, so it must be one of the instances in GolfCourse.TeeMarkers for a
        /// row to show as checked.
        /// </summary>
        protected TeeMarker SelectedMarker { get; set; }

        protected bool HasChanges { get; set; }

        #endregion

        #region Display Properties

        public string TitleText => ViewManager.GolferItem.NameText;

        public IList<ViewGroup> UpdateGolferItems { get; protected set; }


        public string PrimaryActionTitle => TextResource.ManageGolfersSaveChanges;

        /// <summary>
        /// Stays false until a different marker is tapped, and goes back to false after a
        /// successful save.
        /// </summary>
        public bool PrimaryActionEnabled => HasChanges;

        #endregion

        public RoundUpdateGolferViewModel(IRoundUpdateGolferViewManager viewManager, IRoundGameManager roundGameManager, IRoundScoringService roundScoringService)
            : base(viewManager)
        {
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            // The selection must be loaded before the rows are built, because building uses
            // SelectedMarker to decide which row is checked.
            LoadItemSelections();
            ReloadView();
        }

        public void PerformPrimaryAction()
        {
            if (HasChanges)
            {
                SaveItemSelections();
            }
        }

        #region View Updates

        protected virtual void ReloadView()
        {
            UpdateGolferItems = BuildUpdateGolferItems();
            RunOnUiThread(ViewManager.UpdateUi);
        }

        #endregion

        #region Data Management

        protected virtual void LoadItemSelections()
        {
            var item = ViewManager.GolferItem;
            var round = item?.PlayerRound;
            var teeMarkers = item?.GolfCourse?.TeeMarkers;
            
            // Picks the first course marker that TeeMarkerExtensions.CompareTo matches against the
            // round's marker name. It stays null when none match or the golfer data is missing,
            // which leaves every row unchecked.
            SelectedMarker = teeMarkers?.FirstOrDefault(x => TeeMarkerExtensions.CompareTo(x, round?.MarkerName));
        }

        protected void SaveItemSelections()
        {
            if (isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    var roundGame = RoundGameManager.RoundGame;
                    var playerRound = ViewManager.GolferItem?.PlayerRound;

                    // Starts from the round's current values and replaces only the tee marker, so
                    // a null SelectedMarker sends a null marker name.
                    var newRoundValues = playerRound?.CreateUpdateRoundRequest();
                    newRoundValues.TeeMarker = SelectedMarker?.Name;

                    // Without a player round the id sent is 0, and the competition id comes from
                    // the current round game and may be null.
                    await RoundScoringService.UpdatePlayerRound(
                        new UpdatePlayerRound
                        {
                            PlayerRoundId = playerRound?.PlayerRoundId ?? 0, 
                            CompetitionId = roundGame?.Competition?.CompetitionId,
                            Request = newRoundValues
                        });

                    // Cleared only on success, so after an error the save action stays enabled for
                    // another try.
                    HasChanges = false;
                    RunOnUiThread(ViewManager.CloseView);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                IsBusy(false);
                isLoading = false;
            });
        }

        #endregion

        #region View Creation
        protected virtual IList<ViewGroup> BuildUpdateGolferItems()
        {
            var item = ViewManager.GolferItem;
            var groups = new List<ViewGroup>();

            var teeGroup = new ViewGroup { Title = TextResource.SelectedTee };
            // A missing course still yields a tee group, just an empty one.
            var teeMarkers = item?.GolfCourse?.TeeMarkers ?? new List<TeeMarker>();

            foreach (var teeMarker in teeMarkers)
            {
                var selected = ReferenceEquals(teeMarker, SelectedMarker);
                var teeItem = ViewItemFactory.CreateForList<RoundTeeMarkerItem, TeeMarker>(teeMarker);
                teeItem.Click = () => { OnTeeMarkerSelected(teeMarker); };
                teeItem.SetCheckedDecoration(selected);
                teeGroup.AddItem(teeItem);
            }

            groups.Add(teeGroup);
            return groups;
        }

        protected void OnTeeMarkerSelected(TeeMarker teeMarker)
        {
            // Tapping the marker that is already selected does nothing, so such a tap never sets
            // HasChanges.
            if (!ReferenceEquals(teeMarker, SelectedMarker))
            {
                SelectedMarker = teeMarker;
                HasChanges = true;

                ReloadView();
            }
        }

        #endregion

        #region Change Group

        /// <summary>
        /// The group at a row of the change-group list; the row after the last group is a new,
        /// empty group the golfer can move to.
        /// </summary>
        public GolfOutingRoundTeeGroup GetGroupWithIndex(IList<GolfOutingRoundTeeGroup> groups, int index)
        {
            if (index < groups.Count)
            {
                return groups[index];
            }

            // The new group's id is one above the highest existing id, not the count, so ids 1, 2
            // and 4 give 5. With no groups the id is 1, and the outing round id comes from the
            // first group or is 0.
            return new GolfOutingRoundTeeGroup
            {
                TeeGroupId = groups.Count == 0 ? 1 : groups.Max(x => x.TeeGroupId) + 1,
                GolfOutingRoundId = groups.FirstOrDefault()?.GolfOutingRoundId ?? 0,
                Players = new List<GolfOutingRoundPlayer>()
            };
        }

        public ChangeGroupGroupData GetChangeGroupGroupData(GolfOutingRoundTeeGroup group, RoundGolferItem golferItem, IList<GolfOutingRoundTeeGroup> groups)
        {
            // A group not in the list, such as the new one from GetGroupWithIndex, gets position
            // -1 and is named after the count, so with 3 groups it becomes Group 4.
            var position = groups.IndexOf(group);
            var playerCount = group?.Players?.Count ?? 0;

            // A group's own TeeGroupName wins over the generated name. Counts other than one use
            // the plural, so zero shows "0 players". CurrentGroup compares ids with the golfer's
            // TeeGroupId, and a missing TeeGroupId is treated as 0.
            return new ChangeGroupGroupData
            {
                GroupName = group?.TeeGroupName ?? $"Group {(position < 0 ? groups.Count : position) + 1}",
                NumberOfPlayersText = playerCount == 1 ? "1 player" : $"{playerCount} players",
                CurrentGroup = group?.TeeGroupId == (golferItem?.PlayerRound?.TeeGroupId ?? 0)
            };
        }

        /// <summary>
        /// Moves the golfer's round to the tapped group and closes the view; tapping the
        /// golfer's own group only closes it.
        /// </summary>
        public void ChangeGroupGroupClicked(GolfOutingRoundTeeGroup group, RoundGolferItem golferItem, IList<GolfOutingRoundTeeGroup> groups)
        {
            if (GetChangeGroupGroupData(group, golferItem, groups).CurrentGroup)
            {
                RunOnUiThread(ViewManager.CloseView);
                return;
            }

            // The tee group id is narrowed to a byte for the request. After the swap completes, a
            // round-game refresh is scheduled and the view is closed on the UI thread.
            ExecuteLoadingTask(async () =>
            {
                await Locator.Get<IGolfOutingsService>().SwapPlayerRoundTeeGroupAsync(new SwapPlayerRoundTeeGroupRequest
                {
                    TeeGroupId = (byte)group.TeeGroupId,
                    PlayerRoundId = golferItem?.PlayerRound?.PlayerRoundId
                });

                RoundScoringService.ScheduleRoundGameRefresh();
                RunOnUiThread(ViewManager.CloseView);
            }, true);
        }

        #endregion
    }
}
