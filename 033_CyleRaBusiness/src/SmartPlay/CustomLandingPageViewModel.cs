/*
 * Adds screen analytics to the landing page and changes how a chosen facility opens the menu. Both
 * a loaded landing page and a "facility not found" result run the base handling first and then
 * report the orders screen. A failed lookup is reported with no vendor. When a facility is chosen,
 * it is selected on the landing page service before any UI work, and the menu is shown only while
 * the app is in the foreground.
 */
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.ViewModels.LandingPage;
using System;

namespace CyleRa.Business.SmartPlay
{
    public class CustomLandingPageViewModel : LandingPageViewModel
    {
        /// <summary>
        /// Declared for subclasses; nothing in this class assigns or reads it.
        /// </summary>
        protected LandingPageResponse lastResponse;

        public CustomLandingPageViewModel(ILandingPageViewManager viewManager, ISmartPlayLandingPageService landingPageService) : base(viewManager, landingPageService)
        {
        }

        protected override void OnLoadLandingPageResponse(object sender, LandingPageResponse landingPageResponse)
        {
            base.OnLoadLandingPageResponse(sender, landingPageResponse);
            ReportAnalytics(landingPageResponse);
        }

        public override void OnFacilityNotFoundResponse(object sender, EventArgs e)
        {
            base.OnFacilityNotFoundResponse(sender, e);
            // Passing null reports the screen with null vendor name and ID, because every step in
            // ReportAnalytics is null-conditional.
            ReportAnalytics(null);
        }

        protected virtual void ReportAnalytics(LandingPageResponse landingPageResponse)
        {
            try
            {
                string vendorName = landingPageResponse?.FacilityDetail?.Name;
                // The null-conditional chain covers ToString as well, so a missing facility gives
                // null here rather than throwing.
                string vendorId = landingPageResponse?.FacilityDetail?.ID.ToString();
                AppAnalytics.ReportOrdersScreen(vendorName, vendorId);
            }
            catch (Exception)
            {
            }
        }

        protected override void TryToActivateAndGoToMenu(FacilityDetailWithStatus facilityDetail, bool goBackToHomeTab = false)
        {
            // The facility is selected and activated even when the app is in the background; only
            // the menu navigation below is skipped.
            landingPageService?.SelectAndTryToActivateFacility(facilityDetail);
            
            if (!viewManager.IsOnBackgroundMode)
            {
                InvokeActionOnMainThread(() =>
                {
                    viewManager?.ShowMenu();

                    // if facility is changed, get back to the first tab
                    if (goBackToHomeTab)
                    {
                        // Tab index 0 is the first tab, so a changed facility starts from the home
                        // tab.
                        landingPageService?.GoBackToHomeTab(0);
                    }
                });
            }
        }
    }
}
