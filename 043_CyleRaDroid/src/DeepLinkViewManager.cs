using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.DeepLinks.Models.Queries;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Checkout.Service.Api;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using CyleRa.Droid.Inbox;
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Model;
using Cylera.Mobile.TeetimesResult.Models;

namespace CyleRa.Droid
{
    /// <summary>
    /// Opens a link's screen from the main screen. Destinations whose screens are not in the app's
    /// build yet do nothing.
    /// </summary>
    public class DeepLinkViewManager : IDeepLinkViewManager
    {
        protected readonly MainActivity activity;

        public DeepLinkViewManager(MainActivity activity)
        {
            this.activity = activity;
        }

        protected IAlertService AlertService => Locator.Get<IAlertService>();

        public void ExecuteActionOnUiThread(Action action) => activity.RunOnUiThread(action);

        public void OnError(Exception ex) => AlertService.ShowAlert("Error", ex.Message, "OK", cancelText: null);

        public void ShowMessage(string message) => AlertService.ShowAlert("Info", message, "Ok", cancelText: null);

        public void IsBusy(bool busy)
        {
        }

        public void SafeOpenUrl(string sourceUri)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(sourceUri));
            try
            {
                activity.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                // No app on the device opens the address: the link is left unopened.
            }
        }

        public void ShowLogInViewBeforeAction(Action actionAfterLogin) => LoginActivity.Show(activity);

        public void ShowLoginView() => LoginActivity.Show(activity);

        public void ShowHomeWithActiveTab(int activeTabIndex) => activity.SelectTab(activeTabIndex);

        public void ProcessValnolorDeepLink(string deepLink, Action<string> processedValnolorDeepLink)
        {
        }

        public void ShowTeeTimesFacilityDetailsView(int facilityId, string facilityName, double distance = 0)
            => FacilityTeetimesDetailsActivity.Show(activity, facilityId, facilityName, distance);

        public void ShowTeeTimeDetailsView(int facilityId, int teeTimeRateId, int playerCount)
            => CheckoutFlow.TeeTimeSelectUtil.OpenTeeTimeDetails(activity, facilityId, teeTimeRateId, playerCount);

        public void ShowVipLandingView(VipLandingQuery productQuery)
        {
            activity.StartActivity(new Intent(activity, typeof(CyleRaVIP.VipLandingActivity)));
        }

        public void ShowVipCheckoutView(VipProductQuery productQuery)
        {
            activity.StartActivity(new Intent(activity, typeof(CyleRaVIP.VipCheckoutActivity)));
        }

        public void ShowVipSettingsView()
        {
            activity.StartActivity(new Intent(activity, typeof(CyleRaVIP.VipSettingsActivity)));
        }

        public void ShowAccountCreationView()
            => activity.StartActivity(new Intent(activity, typeof(AccountCreation.AccountCreationActivity)));

        public void ShowPersonalProfileView()
            => activity.StartActivity(new Intent(activity, typeof(Social.ProfileScreen.PersonalProfileActivity)));

        public void ShowReservationDetailView(long reservationId, bool isSanitizedReservation)
        {
            CheckoutFlow.ReservationDetailActivity.StartActivity(activity, reservationId, isSanitizedReservation);
        }

        public void ShowPublicProfileView(int? profileId = null)
        {
            if (profileId.HasValue)
                Social.ProfileScreen.PublicProfileActivity.Show(activity, profileId.Value);
            else
                Social.ProfileScreen.PublicProfileActivity.Show(activity);
        }

        public void ShowProfileFriendListView(int profileId)
            => Social.Friends.FriendListViewFragmentHelper.ShowFriendList(activity, profileId);

        public void ShowPromotionView(PromoQuery promoQuery) => PromotionView.PromotionViewActivity.Show(activity, promoQuery);

        /// <summary>
        /// The order is looked up at the SmartPlay facility in use.
        /// </summary>
        public void ShowSmartPlayOrder(long orderID)
        {
            var facilityId = Locator.Get<Cylera.Smart.Play.Model.Services.Vendor.ISmartPlayVendorService>().ActiveFacility?.ID ?? 0;
            SmartPlay.OrderDetailActivity.ShowOrderDetail(activity, orderID.ToString(), facilityId, false);
        }

        public void ShowFacilitySearchView(FacilitySearchDeepLinkQueryInfo facilitySearchDeepLinkQueryInfo)
        {
        }

        public void ShowPayCheckInReservation(SmartPlayPayCheckInQuery payCheckInQuery)
        {
            SmartPlay.PayAndCheckIn.PayAndCheckInActivity.ShowPayAndCheckIn(activity, payCheckInQuery.ReservationID, payCheckInQuery.FacilityID, null);
        }

        public void ShowInboxWithActiveTab(int activeTabIndex) => InboxActivity.Show(activity, activeTabIndex);

        public void ShowOnlineStoreWithActiveTab(int activeTabIndex, IEnumerable<int> facilityIds)
        {
            OnlineStore.OnlineStoreActivity.Show(activity, activeTabIndex, facilityIds);
        }

        public void ShowSmartPlayMenuView(int facilityId)
        {
            SmartPlay.MenuActivity.ShowMenu(activity);
        }

        public void ShowCourseDetailsView(int facilityId) => CourseDetailsActivity.Show(activity, facilityId);

        public void ShowReviewSubmissionView(int facilityId)
            => Reviews.WriteReviewActivity.Show(activity, new Cylera.Mobile.TeetimesResult.Providers.WriteReviewServiceInfo { FacilityId = facilityId });

        /// <summary>
        /// Round setup opens on the scoring course of the linked facility (the course near the
        /// facility that names it), as the GPS landing page opens it for the main facility.
        /// </summary>
        public async void ShowStartScoringView(int facilityId)
        {
            try
            {
                var facility = await Locator.Get<ICyleRaFacilityApi>().GetFacility(AppEnvironment.ChannelId.ToString(), facilityId, null);
                var list = await Locator.Get<ICourseAppsScoringService>().GetCourseListAsync(Locator.Get<ICourseServiceApiKeyProvider>().ApplicationId,
                    (decimal)facility.Latitude, (decimal)facility.Longitude, 5, (int)DistanceUnit.Miles, null);
                var course = list?.Items?.Select(i => i.Data).FirstOrDefault(c => c?.CyleRaFacilityId == facilityId);
                if (course != null)
                    Locator.Get<CourseHoleLookupService>().CacheCourseDetail(course);
                ExecuteActionOnUiThread(() => BaseRoundSetupActivity.Start(activity, typeof(CoursePlayM.GameSetupActivity), course?.CourseId.ToString() ?? ""));
            }
            catch (Exception ex)
            {
                ExecuteActionOnUiThread(() => OnError(ex));
            }
        }

        public void ShowFacilitySearch() => FacilitySearch.FacilitySearchCourseAppActivity.Show(activity);
    }
}
