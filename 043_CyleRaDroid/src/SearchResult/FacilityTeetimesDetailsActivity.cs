using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.TeetimesResult;
using CyleRa.Business.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;

namespace CyleRa.Droid
{
    /// <summary>
    /// A facility's tee times for the searched day, opened from the search results, the map and
    /// the facility list.
    /// </summary>
    [Activity]
    public class FacilityTeetimesDetailsActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The extras are the fragment's arguments (FacilityTeetimesDetailsView.CreateBundle).
            SetFragment(() => new FacilityTeetimesDetailsCourseAppFragment { Arguments = Intent.Extras });
        }

        public static void Show(Activity activity, ItemSummaryResult summaryResult)
            => Show(activity, int.Parse(summaryResult.Id), summaryResult.CourseName, summaryResult.Distance);

        /// <summary>
        /// Extras already in <paramref name="extras"/> travel along; a single-top start reuses a
        /// details screen already on top.
        /// </summary>
        public static void Show(Activity activity, int facilityId, string name, double distance = 0, Bundle extras = null, bool singleTop = false)
        {
            var intent = new Intent(activity, typeof(FacilityTeetimesDetailsActivity));
            intent.PutExtras(FacilityTeetimesDetailsView.CreateBundle(facilityId, name, distance, extras));
            if (singleTop)
            {
                intent.AddFlags(ActivityFlags.SingleTop);
            }
            activity?.StartActivity(intent);
        }
    }

    /// <summary>
    /// The shared tee-times screen with the course app's view model and rows; a picked tee time
    /// opens the checkout flow. The booking engine's welcome message the view model hands it is
    /// kept on the view model, where the rows read it.
    /// </summary>
    public class FacilityTeetimesDetailsCourseAppFragment : FacilityTeetimesDetailsView, ITeetimesAdditionalData
    {
        const int CheckoutRequestCode = 71;

        CustomFacilityTeeTimesDetailsViewModel viewModel;

        public string BookingEngineWelcomeMessage
        {
            get => viewModel.BookingEngineWelcomeMessage;
            set => viewModel.BookingEngineWelcomeMessage = value;
        }

        protected override bool UseExpandedTeetimeView => CyleRa.Model.CyleraUiConstant.UseTeetimeExpandedView;

        protected override FacilityTeeTimesDetailsViewModel CreateViewModel()
            => viewModel = new CustomFacilityTeeTimesDetailsViewModel(FacilityId, this);

        public override void OnTeetimesLoaded(IList<ItemTeetimeResult> items)
        {
            Activity.RunOnUiThread(() =>
            {
                fabFilters.Visibility = ViewStates.Visible;
                Adapter = new TeetimesDetailsCourseAppAdapter(items, this, UseExpandedTeetimeView, viewModel);
                recyclerview.SwapAdapter(Adapter, true);
            });
        }

        public override void GoToCheckout(ItemTeetimeResult teetimeResult, FacilityDetail facilityResult)
        {
            TeeTimeSelectUtil.OpenTeeTimeDetails(Activity, CheckoutRequestCode, facilityResult, teetimeResult,
                Locator.Get<ITeetimesFiltersProvider>().Players);
        }

        public override void GoToCheckout(RollTeeTime teetimeResult, FacilityDetail facilityResult)
        {
            TeeTimeSelectUtil.OpenTeeTimeDetails(Activity, teetimeResult.FacilityId, (int)teetimeResult.TeeTimeRateId,
                TeeTimeCheckoutFlowUtil.GetPlayerCount(teetimeResult.PlayerRule));
        }

        public override void GoBackAndLoadResults() => Activity?.Finish();

        protected override void ShowCourseDetails(int facilityId) => CourseDetailsActivity.Show(Activity, facilityId);
    }
}
