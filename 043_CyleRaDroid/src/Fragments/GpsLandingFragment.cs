/*
 * Connects the shared GPS landing page to this app's services and screens. Each service property
 * resolves its dependency from Locator on every access. GetLocationAsync loads the main facility
 * for the current channel. The Show and Start overrides each launch a single activity, and any
 * course id is passed through unchanged. Course search and a new round both go through
 * OpenRoundSetup and differ only in the activity type. The toolbar title is the default scoring
 * name in title case.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Checkout.Service.Api;
using CyleRa.CoursePlay.Droid.RoundScoring;
using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.Droid.CoursePlayM;
using CyleRa.Droid.Setup;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Model;

namespace CyleRa.Droid.Fragments
{
    public class GpsLandingFragment : BaseGpsLandingPageFragment, IFeatureFragment
    {
        #region Feature 
        public GnFeatureZone Zone { get; set; }
        #endregion
        
        /// <summary>
        /// Nothing is cached here. Each read calls Locator.Get again, so whatever the locator holds
        /// at that moment is used.
        /// </summary>
        protected override IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
        protected override CourseHoleLookupService CourseHoleLookupService => Locator.Get<CourseHoleLookupService>();
        ICyleRaFacilityApi facilityApi => Locator.Get<ICyleRaFacilityApi>();
        protected override ICourseAppsScoringService CourseAppsScoringService => Locator.Get<ICourseAppsScoringService>();
        protected override ICourseServiceApiKeyProvider CourseServiceApiKeyProvider => Locator.Get<ICourseServiceApiKeyProvider>();

        public static GpsLandingFragment NewInstance()
        {
            var fragment = new GpsLandingFragment();
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void SetupToolbar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            var toolTextView = toolbar.FindViewById<TextView>(Android.Resource.Id.Text1);
            // The name is lowercased first because TextInfo.ToTitleCase leaves words that are
            // entirely upper case unchanged. For example, "ABC DEF" becomes "abc def" and then
            // "Abc Def".
            toolTextView.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(ScoringSummaryConfig.DefaultScoring.ToLower());
            ActivityUtil.SetToolbarColor(toolbar);
        }

        public override async Task<FacilityDetail> GetLocationAsync()
        {
            // The channel id is sent as a string, and the main facility id is cast to int. The
            // third argument is passed as null.
            return await facilityApi.GetFacility(AppEnvironment.ChannelId.ToString(), (int)CyleraConfigConstant.MainFacilityId.Value, null);
        }

        /// <summary>
        /// courseId defaults to an empty string, so setup can be opened without a preselected
        /// course.
        /// </summary>
        private void OpenRoundSetup(System.Type activityType, string courseId = "")
        {
            BaseRoundSetupActivity.Start(Activity, activityType, courseId);
        }

        public override void ShowScorecardView(string courseId)
        {
            // ScorecardHistoryActivity passes its own type as the activity type to its static
            // Start helper, together with the course id.
            ScorecardHistoryActivity.Start(this.Context, typeof(ScorecardHistoryActivity), courseId);
        }

        public override void ShowSearchView(string courseId)
        {
            OpenRoundSetup(typeof(CourseSelectActivity), courseId);
        }

        public override void ShowSettingsView()
        {
            StartActivity(new Intent(Activity, typeof(CoursePlaySettingsActivity)));
        }

        public override void ShowStatisticsView()
        {
            StartActivity(new Intent(Activity, typeof(DataAnalysisActivity)));
        }

        public override void ShowResumeRound()
        {
            GpsRoundActivity.Start(Context);
        }

        public override void StartNewRound(string courseId)
        {
            OpenRoundSetup(typeof(GameSetupActivity), courseId);
        }
    }
}
