/*
 * Hosts a scorecard detail screen as its own Forms application. The constructor picks a page from
 * the scorecard's runtime type and wraps it in a NavigationPage, and OnStart then runs the page's
 * Initialize on a background task. Player scorecards get the stroke-play page; any other type gets
 * the base page, whose Initialize does nothing.
 */
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.Mobile.ImageService;
using System;
using Xamarin.Forms;

namespace CyleRa.CoursePlay.XForm
{
    public class ScorecardDetailApp : Application
    {
        private BaseScorecardDetailsPage page;

        public BaseScorecardDetailsPage Page => page;

        public ScorecardDetailApp(BaseScorecard scorecard, Func<IGolferImageService> golferImageServiceFunc, ICoursePlaySponsorConfigService sponsorConfigService, Action gnClosePressedAction)
        {
            page = GetPage(scorecard, golferImageServiceFunc, sponsorConfigService, gnClosePressedAction);
            MainPage = new NavigationPage(page);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Initialize runs on a thread-pool task, so OnStart returns without waiting and the
            // page is shown before initialization finishes.
            System.Threading.Tasks.Task.Run(() =>
            {
                page.Initialize();
            });
        }

        public static int M()
        {
            // The switch has only a default branch, so the result is always 1.
            switch (1)
            {
                default:
                    return 1;
            }
        }

        public static BaseScorecardDetailsPage GetPage(BaseScorecard scorecard, Func<IGolferImageService> golferImageServiceFunc, ICoursePlaySponsorConfigService sponsorConfigService, Action gnClosePressedAction)
        {
            switch (scorecard)
            {
                // Matches on the runtime type, so the as-cast below cannot yield null; a null
                // scorecard falls through to default.
                case PlayerScorecard playerScorecard:
                    {
                        return new StrokePlayScorecardDetailsXFormPage(scorecard as PlayerScorecard, golferImageServiceFunc, sponsorConfigService, gnClosePressedAction);
                    }
                default:
                    return new BaseScorecardDetailsPage();
            }
        }
    }
    public class BaseScorecardDetailsPage : ContentPage
    {
        public virtual void Initialize()
        {
        }
    }

    public class BaseScorecardDetailsPage<T> : BaseScorecardDetailsPage where T : BaseScorecard
    {
        protected T Scorecard { get; set; }

        public BaseScorecardDetailsPage(T scorecard)
        {
            Scorecard = scorecard;
        }
    }
}
