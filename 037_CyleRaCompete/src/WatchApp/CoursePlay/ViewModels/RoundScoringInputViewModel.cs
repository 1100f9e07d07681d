/*
 * Score entry screen for one hole on the watch. The constructor takes the HoleScoreChange that the
 * scorecard or scoring screen stored under "ScoreChangeContextKey", so this view can only open
 * after that Put. UpdateScore sends the edited context to the round game manager on a background
 * task and dismisses the view on success. Errors first go to the shared course-play handler and
 * fall back to the watch handler.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.Errors;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class RoundScoringInputViewModel : CyleRa.Compete.CoursePlay.ViewModels.RoundScoringInputViewModel
    {
        #region Properties

        protected IRoundScoringInputViewManager InputViewManager => ViewManager as IRoundScoringInputViewManager;

        protected ICoursePlayDataContainer CoursePlayData { get; }

        protected IRoundGameManager RoundGameManager { get; }

        protected override HoleScoreChange ScoreChangeContext { get; }

        /// <summary>
        /// For example, hole 3 with par 4 and handicap 11 gives "HOLE 3 PAR 4 HCP 11".
        /// </summary>
        public override string HoleInfoText => $"HOLE {HoleNumber} PAR {HolePar} HCP {HoleHandicap}";

        #endregion

        #region Constructors

        public RoundScoringInputViewModel (IRoundScoringInputViewManager viewManager, ICoursePlayDataContainer coursePlayData,
            IRoundGameManager roundGameManager) : base (viewManager)
        {
            CoursePlayData = coursePlayData ?? throw new ArgumentNullException (nameof (coursePlayData));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException (nameof (roundGameManager));

            // The TryGet result is ignored. A missing entry leaves the value null, and the next
            // line turns that into an ArgumentNullException.
            CoursePlayData.TryGet ("ScoreChangeContextKey", out HoleScoreChange scoreChangeContext);
            ScoreChangeContext = scoreChangeContext ?? throw new ArgumentNullException (nameof (scoreChangeContext));
        }

        #endregion

        #region RoundScoringInputViewModel Methods

        public override void HandleError (Exception error)
        {
            // The shared course-play handler gets the first chance. The unqualified ErrorUtil
            // below only sees errors it reports as not handled.
            var handled = CyleRa.Compete.CoursePlay.Util.ErrorUtil.TryHandleError (error);

            if(!handled)
            {
                ErrorUtil.HandleError (error);
            }
        }

        public void UpdateScore ()
        {
            Task.Run (async () =>
            {
                IsBusy (true);

                try
                {
                    // Sends the same context object the previous screen stored. Any edits made on
                    // this screen are carried by that object.
                    await RoundGameManager.UpdateScoresAsync (ScoreChangeContext);

                    // Dismissal happens only on success. On failure the view stays open for
                    // another try.
                    RunOnUiThread (InputViewManager.DismissView);
                }
                catch (Exception error)
                {
                    HandleError (error);
                }

                IsBusy (false);
            });
        }

        #endregion
    }
}
