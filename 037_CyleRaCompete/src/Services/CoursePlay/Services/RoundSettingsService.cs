using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    /// <summary>
    /// Round settings service.
    /// </summary>
    public class RoundSettingsService : IRoundSettingsService
    {
        //--------------------------------------------------------------

        #region Public Events

        /// <summary>
        /// Event raised when round settings have changed.
        /// </summary>
        public event EventHandler RoundSettingsChanged;

        #endregion

        //--------------------------------------------------------------

        #region Public Properties

        /// <summary>
        /// Round settings.
        /// </summary>
        public RoundSettings RoundSettings { get; protected set; }

        #endregion

        //--------------------------------------------------------------

        #region Protected Properties

        protected ICompeteRoundScoringCache RoundScoringCache { get; }

        #endregion

        //--------------------------------------------------------------

        #region Ctor

        public RoundSettingsService(ICompeteRoundScoringCache roundScoringCache)
        {
            RoundScoringCache = roundScoringCache ?? throw new ArgumentNullException(nameof(roundScoringCache));
        }

        #endregion

        //--------------------------------------------------------------

        #region IRoundSettingsService

        /// <summary>
        /// Loads the round settings.
        /// </summary>
        public async Task LoadRoundSettings()
        {
            // After this method runs, RoundSettings is never null. If nothing is cached, defaults
            // are used, and they are not written to the cache until SaveRoundSettings.
            RoundSettings = await RoundScoringCache.GetRoundSettings();

            // Create a new round settings if none was loaded
            if (RoundSettings == null)
            {
                RoundSettings = new RoundSettings();
            }
        }

        /// <summary>
        /// Saves the round settings and raises the <see cref="RoundSettingsChanged"/> event.
        /// </summary>
        public async Task SaveRoundSettings()
        {
            // The event fires only after the cache write completes. If the write throws, listeners
            // are not notified.
            await RoundScoringCache.SetRoundSettings(RoundSettings);
            RoundSettingsChanged?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
