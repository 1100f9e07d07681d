/*
 * Holds the state of one round game (the round, the selected hole, the last user location and a
 * loaded flag) and raises an event whenever one of them changes. Subclasses supply the loading,
 * the per-hole work and the score upload through three abstract callbacks. The base class keeps
 * the checks, the ordering and the notifications around those callbacks.
 * LoadRoundDataIfNeededAsync runs the loader once and sets the flag, and only ResetRoundData,
 * reached through Dispose, clears the flag again. UpdateScoresAsync validates a request, hands it
 * to the subclass, then reports success or failure through the request's own callbacks before
 * raising RoundScoreChanged.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    public abstract class BaseRoundGameManager : IRoundGameManager
    {
        /// <summary>
        /// Stays null until the SelectedHole setter accepts a hole in range, and ResetRoundData
        /// sets it back to null.
        /// </summary>
        protected int? _selectedHole = null;
        protected RoundGame _roundGame = null;
        protected LocationData _lastUserLocation = null;
        /// <summary>
        /// Set to true only after LoadRoundDataAsync finishes without throwing. A failed load or a
        /// reset leaves it false, so the next LoadRoundDataIfNeededAsync call tries the load again.
        /// </summary>
        protected bool _roundDataLoaded = false;

        #region Callbacks

        protected abstract Task LoadRoundDataAsync();
        /// <summary>
        /// Runs after _selectedHole has been stored and before SelectedHoleChanged is raised, so
        /// handlers of that event see the hole in its finished state.
        /// </summary>
        protected abstract void FinalizeHoleChange(int holeNumber);
        protected abstract Task PerformScoreUpdateAsync(ScoreUpdateRequest scoreUpdateRequest);

        #endregion

        #region Public Methods

        public virtual void Dispose()
        {
            ResetRoundData();
        }

        public event EventHandler RoundGameLoaded;
        public event EventHandler RoundGameUpdated;
        public event EventHandler RoundScoreChanged;
        public event EventHandler SelectedHoleChanged;
        public event EventHandler UserLocationChanged;

        public RoundGame RoundGame
        {
            get
            {
                return _roundGame;
            }
            set
            {
                // Assigning the same instance again raises nothing, and assigning null clears the
                // round without raising any event.
                if (!ReferenceEquals(_roundGame, value))
                {
                    _roundGame = value;
                    if (_roundGame != null)
                    {
                        NotifyRoundGameLoaded();
                    }
                }
            }
        }

        public int? SelectedHole
        {
            get
            {
                return _selectedHole;
            }
            set
            {
                // Null becomes 0, which fails the range check, so this setter can never clear the
                // selection. With an 18-hole round, 1 to 18 are accepted and 0 or 19 are ignored.
                // With no round loaded the hole count is 0, so every value is rejected.
                int selectedHole = value ?? 0;
                byte numberOHoles = RoundGame?.PlayerRound?.NumberOfHoles ?? 0;

                if (selectedHole < 1 || selectedHole > numberOHoles)
                    return;

                // Selecting the hole that is already selected skips FinalizeHoleChange and the
                // event.
                if (_selectedHole != null && _selectedHole.Value == selectedHole)
                    return;

                _selectedHole = selectedHole;
                FinalizeHoleChange(selectedHole);
                NotifySelectedHoleChanged();
            }
        }

        public LocationData LastUserLocation
        {
            get { return _lastUserLocation; }
            set
            {
                bool lastLocationCoordinateEquals = false;
                // Only the coordinates are compared, so a new LocationData with the same
                // coordinate as the last one is dropped even if its other data differs. When no
                // coordinate was stored before, the value is always taken and the event is raised.
                Coordinate? lastLocation = _lastUserLocation?.Coordinate;
                Coordinate? newLocation = value?.Coordinate;
                if (lastLocation != null)
                    lastLocationCoordinateEquals = lastLocation.Value.Equals(newLocation);

                if (lastLocationCoordinateEquals == false)
                {
                    _lastUserLocation = value;
                    NotifyUserLocationChanged();
                }
            }
        }

        #region Score Updates

        /// <summary>
        /// Order matters here. The request is checked first, then the subclass upload runs, then
        /// OnSuccess. RoundScoreChanged and OnScoreUpdateCompleted run only when all of those
        /// succeed. Any exception triggers OnError and is rethrown, which skips the notifications.
        /// </summary>
        public async Task UpdateScoresAsync(ScoreUpdateRequest scoreUpdateRequest)
        {
            if (scoreUpdateRequest == null)
                throw new ArgumentNullException(nameof(scoreUpdateRequest));

            // A request whose HoleScores is null or empty is rejected before the subclass is
            // called.
            if ((scoreUpdateRequest.HoleScores?.Count ?? 0) == 0)
                throw new ArgumentException(nameof(scoreUpdateRequest));

            try
            {
                await PerformScoreUpdateAsync(scoreUpdateRequest);
                // This call sits inside the try, so an exception thrown by OnSuccess also reaches
                // OnError and propagates to the caller.
                scoreUpdateRequest.OnSuccess?.Invoke();
            }
            catch (Exception ex)
            {
                scoreUpdateRequest.OnError?.Invoke(ex);
                throw ex;
            }

            NotifyRoundScoreChanged();
            OnScoreUpdateCompleted(scoreUpdateRequest);
        }

        /// <summary>
        /// Without an explicit id, the current player round's id is used. Null is returned when no
        /// id is available or the PlayerRounds lookup yields null.
        /// </summary>
        public virtual HoleScoreChange CreateScoreChangeContext(int holeNumber, int? playerRoundId = null)
        {
            if (playerRoundId == null)
                playerRoundId = RoundGame?.PlayerRound?.PlayerRoundId;

            if (playerRoundId != null)
            {
                var playerRound = RoundGame?.PlayerRounds?[playerRoundId.Value];
                if (playerRound == null)
                    return null;

                return playerRound.CreateScoreChangeContext(holeNumber);
            }

            return null;
        }

        #endregion

        /// <summary>
        /// The load runs at most once until a reset. The two events are still raised on every call
        /// while a round is present, even when nothing was loaded. Pass false to skip them.
        /// </summary>
        public virtual async Task LoadRoundDataIfNeededAsync(bool triggerEvent = true)
        {
            if (!this._roundDataLoaded)
            {
                try
                {
                    await LoadRoundDataAsync();
                    this._roundDataLoaded = true;
                }
                catch (Exception ex)
                {
                    // Keeps the flag false so that a later call retries the load.
                    this._roundDataLoaded = false;
                    throw ex;
                }
            }

            if (this._roundGame != null && triggerEvent)
            {
                NotifyRoundGameLoaded();
                NotifySelectedHoleChanged();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Clears all four fields without raising any events.
        /// </summary>
        protected virtual void ResetRoundData()
        {
            _roundGame = null;
            _selectedHole = null;
            _lastUserLocation = null;
            _roundDataLoaded = false;
        }

        public virtual void NotifyRoundGameLoaded()
        {
            RoundGameLoaded?.Invoke(this, new EventArgs());
        }
        public virtual void NotifyRoundGameUpdated()
        {
            RoundGameUpdated?.Invoke(this, new EventArgs());
        }

        public virtual void NotifyRoundScoreChanged()
        {
            RoundScoreChanged?.Invoke(this, new EventArgs());
        }

        public virtual void NotifySelectedHoleChanged()
        {
            SelectedHoleChanged?.Invoke(this, new EventArgs());
        }

        public virtual void NotifyUserLocationChanged()
        {
            UserLocationChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Does nothing in this class. It runs only after a successful update and after
        /// RoundScoreChanged has been raised.
        /// </summary>
        protected virtual void OnScoreUpdateCompleted(ScoreUpdateRequest scoreUpdateRequest)
        {

        }

        #endregion
    }
}
