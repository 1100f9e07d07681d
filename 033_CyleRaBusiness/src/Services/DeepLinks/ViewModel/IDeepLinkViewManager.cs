/*
 * Declares the navigation surface reached from deep links, extending IBaseViewManager with one
 * Show method per destination screen. Each method takes the ids or parsed query models its screen
 * needs, such as a facility id, a reservation id or a VipProductQuery. Two members take callbacks
 * rather than only opening a screen.
 */
using System;
using System.Collections.Generic;
using CyleRa.Business.Common;
using CyleRa.Business.DeepLinks.Models.Queries;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks.ViewModel
{
    public interface IDeepLinkViewManager : IBaseViewManager
    {
        void SafeOpenUrl(string sourceUri);
        void ShowLogInViewBeforeAction(Action actionAfterLogin);
        /// <summary>
        /// distance defaults to 0, so callers without a distance can still open the facility
        /// details.
        /// </summary>
        void ShowTeeTimesFacilityDetailsView(int facilityId, string facilityName, double distance = 0);
        void ShowTeeTimeDetailsView(int facilityId, int teeTimeRateId, int playerCount);
        void ShowVipLandingView(VipLandingQuery productQuery);
        void ShowVipCheckoutView(VipProductQuery productQuery);
        void ShowVipSettingsView();
        void ShowLoginView();
        void ShowAccountCreationView();
        void ShowPersonalProfileView();
        void ShowReservationDetailView(long reservationId, bool isSanitizedReservation);
        /// <summary>
        /// profileId defaults to null, so callers may omit it.
        /// </summary>
        void ShowPublicProfileView(int? profileId = null);
        void ShowProfileFriendListView(int profileId);
        void ShowPromotionView(PromoQuery promoQuery);
        /// <summary>
        /// Hands its result back through the callback rather than through a return value.
        /// </summary>
        void ProcessValnolorDeepLink(string deepLink, Action<string> processedValnolorDeepLink);
        void ShowSmartPlayOrder(long orderID);
        void ShowFacilitySearchView(FacilitySearchDeepLinkQueryInfo facilitySearchDeepLinkQueryInfo);
        void ShowPayCheckInReservation(SmartPlayPayCheckInQuery payCheckInQuery);
        void ShowInboxWithActiveTab(int activeTabIndex);
        void ShowOnlineStoreWithActiveTab(int activeTabIndex, IEnumerable<int> facilityIds);
        void ShowSmartPlayMenuView(int facilityId);
        void ShowCourseDetailsView(int facilityId);
        void ShowReviewSubmissionView(int facilityId);
        void ShowStartScoringView(int facilityId);
        void ShowHomeWithActiveTab(int activeTabIndex);
        void ShowFacilitySearch();
    }
}
