/*
 * Backs the watch quick-play screen, which shows the user's profile and any round in progress and
 * offers to resume or end that round or start a new casual one. Activation subscribes to account
 * and round events and reloads; deactivation unsubscribes. Reloads and round ending run on a
 * background task guarded by the shared isLoading flag, and every view change is posted to the
 * view manager through RunOnUiThread.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Util;
using CyleRa.Compete.WatchApp.CoursePlay.Util;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using Resources = CyleRa.Compete.WatchApp.Core.Resources;
using CyleRa.Compete.WatchApp.Core.ViewModels;

namespace CyleRa.Compete.WatchApp.CoursePlay
{
    public class QuickPlayViewModel : BaseWatchViewModel
    {
        /// <summary>
        /// Set while a reload or round end runs; both check it first and return at once, so a
        /// request made meanwhile is dropped rather than queued.
        /// </summary>
        private bool isLoading;

        protected IQuickPlayViewManager ViewManager => BaseViewManager as IQuickPlayViewManager;
        protected IWatchAuthService AuthService { get; }
        protected IWatchRoundService RoundService { get; }
        protected ICoursePlayDataContainer CoursePlayData { get; }

        public WatchUserProfile UserProfile { get; protected set; }
        public WatchRoundGame RoundGame { get; protected set; }

        /// <summary>
        /// A loaded round marks a round in progress, and the action texts and hidden flags below
        /// all follow from it.
        /// </summary>
        public bool IsPlayingRound => RoundGame != null;

        public string UserInitials => UserProfile?.Initials;
        public string UserPhotoUrl => UserProfile?.PhotoUrl;
        /// <summary>
        /// Falls back to the placeholder when there is no profile or no handicap.
        /// </summary>
        public string HandicapText => UserProfile?.Handicap?.ToString() ?? TextResource.ValuePlaceholder;
        public string CourseName => RoundGame?.GolfCourse?.CourseName;

        public string PrimaryActionText
        {
            get
            {
                return IsPlayingRound 
                    ? Resources.TextResource.ResumeRound 
                    : Resources.TextResource.QuickPlay;
            }
        }

        public string SecondaryActionText
        {
            get
            {
                return IsPlayingRound ? Resources.TextResource.EndRound : string.Empty;
            }
        }

        public bool CourseNameHidden => string.IsNullOrEmpty(CourseName);
        public bool SecondaryActionHidden => !IsPlayingRound;

        public QuickPlayViewModel(IQuickPlayViewManager viewManager, IWatchAuthService authService, IWatchRoundService roundService, ICoursePlayDataContainer coursePlayData) 
            : base(viewManager)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            RoundService = roundService ?? throw new ArgumentNullException(nameof(roundService));
            CoursePlayData = coursePlayData ?? throw new ArgumentNullException(nameof(coursePlayData));
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // Handlers are attached before the first load, so updates raised during that load
            // already reach this model.
            AuthService.AccountUpdated += OnAccountUpdated;
            RoundService.RoundGameUpdated += OnRoundGameUpdated;

            ReloadView();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            AuthService.AccountUpdated -= OnAccountUpdated;
            RoundService.RoundGameUpdated -= OnRoundGameUpdated;
        }

        public void PerformPrimaryAction()
        {
            if (IsPlayingRound)
            {
                IsBusy(true);

                RunOnUiThread(() => ViewManager.ContinueToActiveRoundView());
                
                IsBusy(false);
            }
            else
            {
                // With no round in progress, the primary action starts a new casual round after
                // confirmation.
                PromptCasualPlayWarning();
            }
        }

        public void PerformSecondaryAction()
        {
            if (IsPlayingRound)
            {
                PromptEndActiveRound();
            }
        }

        protected void ReloadView()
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
                    bool isAuthenticated = await AuthService.IsAuthenticated();

                    if (isAuthenticated)
                    {
                        // Profile and round are fetched concurrently; if either fails, the
                        // exception goes to HandleError and UpdateUi is not called.
                        await Task.WhenAll(GetUserProfile(), GetRoundGame());

                        RunOnUiThread(() => ViewManager.UpdateUi());
                    }
                    else
                    {
                        RunOnUiThread(() => ViewManager.OnNotAuthenticated());
                    }
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                // Clearing busy state and isLoading after the try/catch lets later reloads run
                // even when this load failed.
                IsBusy(false);

                isLoading = false;
            });
        }

        protected async Task GetUserProfile()
        {
            UserProfile = await AuthService.GetUserProfile();
        }

        protected async Task GetRoundGame()
        {
            RoundGame = await RoundService.GetRoundGame();
        }

        protected void PromptCasualPlayWarning()
        {
            var alert = new Alert.Builder()
                .SetTitle(Resources.TextResource.CasualPlayWarningTitle)
                .SetMessage(Resources.TextResource.CasualPlayWarningMessage)
                .AddAction(TextResource.DialogActionContinue, AlertActionStyle.Default, _ =>
                {
                    // Course data is cleared before the setup view opens, so the new round starts
                    // without data left from before.
                    CoursePlayData.Clear();

                    RunOnUiThread(() => ViewManager.ContinueToSetupRoundView());
                })
                .AddAction(TextResource.DialogActionCancel, AlertActionStyle.Cancel)
                .Build();

            PresentAlert(alert);
        }

        protected void PromptEndActiveRound()
        {
            // The first callback opens the round scorecard; the second ends the round, passing
            // false so it is not saved to the backend.
            RoundGameUtil.PromptEndActiveRound(ViewManager, RoundService, () =>
            {
                RunOnUiThread(() => ViewManager.ShowRoundScorecard());
            }, () =>
            {
                EndActiveRound(false);
            });
        }

        protected void EndActiveRound(bool saveToBackend)
        {
            if (isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run(async () =>
            {
                IsBusy(true);

                bool roundEnded = false;

                try
                {
                    await RoundService.EndRoundGame(saveToBackend);

                    roundEnded = true;
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                IsBusy(false);

                // isLoading is cleared before ReloadView, because ReloadView's own guard would
                // otherwise skip the reload.
                isLoading = false;

                // The view reloads only after a successful end; on failure the current round stays
                // shown.
                if (roundEnded)
                {
                    ReloadView();
                }
            });
        }

        protected void OnAccountUpdated(object sender, EventArgs e)
        {
            ReloadView();
        }

        protected void OnRoundGameUpdated(object sender, WatchRoundGame e)
        {
            // Takes the round from the event instead of fetching it again; this path neither
            // checks nor sets isLoading.
            RoundGame = e;

            RunOnUiThread(() => ViewManager.UpdateUi());
        }
    }
}
