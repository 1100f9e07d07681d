/*
 * Keeps a cached round model and the selected hole in step with the round scoring service and the
 * scoring cache. The constructor subscribes to four scoring-service events and, through a
 * listener, to auth events; Dispose removes them after base disposal. Round start reloads the
 * model and hole and assigns them on the UI thread; round and score updates reload the model on a
 * background task and raise notifications; round end and auth changes reset round data. Local
 * edits go through PerformScoreUpdateAsync, and after a single-hole edit the selection moves on to
 * the next hole. Each finalized hole change is written to the cache only when it differs from the
 * stored value.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Features.Base.Util;
using CyleRa.Compete.Services.AutoScoring.Agents;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CourseRoundGame = CyleRa.Compete.Services.ScoringEngine.Models.RoundGame;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    /// <summary>
    /// Common round game manager implements auth, score updates and round 
    /// score caching.
    /// </summary>
    public class RoundGameManager : BaseRoundGameManager, IAuthServiceEventHandler
    {
        #region Protected Properties

        protected IAuthenticationService AuthService { get; }
        protected IRoundScoringService RoundScoringService { get; }
        protected ICompeteRoundScoringCache RoundScoringCache { get; }

        /// <summary>
        /// Created over this instance in the constructor and used to attach and detach auth events
        /// on AuthService.
        /// </summary>
        protected AuthServiceEventListener AuthServiceListener { get; }
        #endregion

        //--------------------------------------------------------------

        #region Ctor

        public RoundGameManager(
            IAuthenticationService authService,
            IRoundScoringService roundScoringService,
            ICompeteRoundScoringCache roundScoringCache)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            RoundScoringCache = roundScoringCache ?? throw new ArgumentNullException(nameof(roundScoringCache));

            // Must be created before RegisterEvents, which calls it to subscribe to auth events.
            AuthServiceListener = new AuthServiceEventListener(this);

            // Because subscription happens at construction, handlers can fire before any load, so
            // each one fetches the round itself.
            RegisterEvents();
        }

        public override void Dispose()
        {
            base.Dispose();

            // Unsubscribing releases the service's references to this manager's handlers.
            UnregisterEvents();
        }

        #endregion

        //--------------------------------------------------------------

        #region BaseRoundGameManager overrides

        protected override async Task LoadRoundDataAsync()
        {
            _roundGame = await GetRoundGameAsync();

            // Falls back to hole 1 when the cache holds no current hole.
            int selectedHole = await GetSelectedHoleAsync();

            // Notes:
            // - this call is used to seed the hole settings on first load
            // so it causes no unnecessary writes
            _selectedHole = selectedHole;
        }

        protected override void FinalizeHoleChange(int holeNumber)
        {
            // Runs on a background task without being awaited, so the hole change completes before
            // the cache write. Writing only on a difference avoids redundant writes: selecting
            // hole 5 when the cache already holds 5 writes nothing.
            Task.Run(async () =>
            {
                var cachedHoleNumber = await RoundScoringCache.GetCurrentHoleNumber();
                if (cachedHoleNumber != holeNumber)
                {
                    await RoundScoringCache.SetCurrentHoleNumber(holeNumber);
                }
            });
        }
        #endregion

        //--------------------------------------------------------------

        #region Overrides

        /// <summary>
        /// Applies the score update and forces a full round resync.
        /// </summary>
        /// <param name="scoreUpdateRequest">The score update request.</param>
        protected override async Task PerformScoreUpdateAsync(ScoreUpdateRequest scoreUpdateRequest)
        {
            // The finally block re-adds the handler even if the update or reload throws. Detaching
            // it means a ScoreUpdated raised during this call does not start OnScoreUpdated's
            // separate reload and notification. Removing a handler that is not attached has no
            // effect.
            try
            {
                // Remove the event handler while processing
                RoundScoringService.ScoreUpdated -= OnScoreUpdated;

                // Update score
                await RoundScoringService.UpdateRoundScore(scoreUpdateRequest);

                // Load the updated round model
                _roundGame = await GetRoundGameAsync();
            }
            finally
            {
                // Re-add the event handler
                RoundScoringService.ScoreUpdated += OnScoreUpdated;
            }
        }

        protected override void OnScoreUpdateCompleted(ScoreUpdateRequest scoreUpdateRequest)
        {
            // If a single hole score was updated, move to the next hole
            int scoreChangeCount = scoreUpdateRequest?.HoleScores?.Select(x => x.HoleNumber)?.Distinct()?.ToList()?.Count ?? 0;

            if (scoreChangeCount == 1)
            {
                // A count of 1 guarantees at least one entry, and all entries share this hole
                // number.
                int holeNumber = scoreUpdateRequest.HoleScores.FirstOrDefault().HoleNumber;
                if (this.IsHoleScored(holeNumber))
                {
                    // After a 500 ms pause the selection advances on the UI thread, for example
                    // from hole 7 to hole 8, letting the entered score be seen before moving on.
                    Task.Delay(TimeSpan.FromMilliseconds(500))
                        .ContinueWith((t) =>
                        {
                            this.RunOnUiThread(() =>
                            {
                                SelectedHole = (holeNumber + 1);
                            });
                        });
                }
            }
        }

        #endregion

        //--------------------------------------------------------------

        #region Applications and RoundScoringService events

        protected void RegisterEvents()
        {
            // This subscription list must match UnregisterEvents one for one, so that Dispose
            // leaves no handler attached.
            RoundScoringService.RoundStarted += OnRoundStarted;
            RoundScoringService.RoundEnded += OnRoundEnded;
            RoundScoringService.RoundUpdated += OnRoundUpdated;
            RoundScoringService.ScoreUpdated += OnScoreUpdated;

            AuthServiceListener.RegisterAuthServiceEvents(AuthService);
        }

        protected void UnregisterEvents()
        {
            RoundScoringService.RoundStarted -= OnRoundStarted;
            RoundScoringService.RoundEnded -= OnRoundEnded;
            RoundScoringService.RoundUpdated -= OnRoundUpdated;
            RoundScoringService.ScoreUpdated -= OnScoreUpdated;

            AuthServiceListener.UnregisterAuthServiceEvents(AuthService);
        }

        #endregion

        //--------------------------------------------------------------

        #region Protected helpers

        protected async Task<CourseRoundGame> GetRoundGameAsync()
        {
            var result = await RoundScoringService.GetRoundGame();
            return result;
        }

        protected async Task<int> GetSelectedHoleAsync()
        {
            // The await applies to the cache call, and the ?? then replaces a null hole number
            // with 1.
            var result = await RoundScoringCache.GetCurrentHoleNumber() ?? 1;
            return result;
        }

        #endregion

        //--------------------------------------------------------------

        #region Event handlers

        protected virtual void OnRoundStarted(object sender, EventArgs e)
        {
            // Both values are fetched off the UI thread and then assigned through the public
            // properties, unlike LoadRoundDataAsync, which sets the backing fields.
            Task.Run(async () =>
            {
                var roundGame = await GetRoundGameAsync();

                int selectedHole = await GetSelectedHoleAsync();
                this.RunOnUiThread(() =>
                {
                    RoundGame = roundGame;
                    SelectedHole = selectedHole;
                });
            });
        }

        protected virtual void OnRoundEnded(object sender, EventArgs e)
        {
            ResetRoundData();
        }

        protected virtual void OnRoundUpdated(object sender, EventArgs e)
        {
            Debug.WriteLine($"{this.GetType().Name}.{nameof(OnRoundUpdated)}() - updating round model");

            // Replaces the model from a background task and then raises the round-updated
            // notification; OnScoreUpdated differs only in raising the score-changed notification.
            Task.Run(async () =>
            {
                _roundGame = await GetRoundGameAsync();
                NotifyRoundGameUpdated();
            });
        }

        protected virtual void OnScoreUpdated(object sender, EventArgs e)
        {
            Debug.WriteLine($"{this.GetType().Name}.{nameof(OnScoreUpdated)}() - updating round model");

            Task.Run(async () =>
            {
                _roundGame = await GetRoundGameAsync();
                NotifyRoundScoreChanged();
            });
        }

        public void OnAuthChangeEventPosted(object sender, EventArgs e)
        {
            // A sign-in change drops all loaded round data, the same reset as when a round ends.
            ResetRoundData();
        }

        public void OnAccountCreateEventPosted(object sender, EventArgs e)
        {
            // already handled in OnAuthChange
            return;
        }

        #endregion
    }
}
