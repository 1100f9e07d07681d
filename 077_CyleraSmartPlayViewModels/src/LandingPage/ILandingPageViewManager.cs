/*
 * Contract for the landing page view. It provides the landing page service and the current
 * facility, receives the built landing items and menu-button settings, and takes navigation
 * requests to orders, check-in, nearby courses, settings and the menu.
 */
using System;
using System.Collections.Generic;

using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
    public interface ILandingPageViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayLandingPageService LandingPageService { get; }

        /// <summary>
        /// Nullable, so code using it must handle the case where no facility is set.
        /// </summary>
        long? FacilityId { get; set; }

        void ShowAllOrders();

        void ShowError(string message, Exception ex);

        void ShowOrder(string orderId, long facilityId);

        void ShowCheckIn(SmartPlayReservationDetail reservation);

        void OnLandingPageResult(IList<LandingPageItem> landingPageItems);

        /// <summary>
        /// Reloads by default; pass false to return without a reload.
        /// </summary>
        void BackToLandingPage(bool reload = true);
        
        /// <summary>
        /// Offers the other nearby courses.
        /// </summary>
        void FindDifferentCourse(List<BaseNearbyCourse> nearbyCourseList);

        void DisplaySmartPlayMenuButtons(bool isSmartPlayMenuEnabled, string startBtnLabel, string exploreBtnLabel);

        void ShowAppSettings();

        /// <summary>
        /// True while the screen is not shown; navigation is then skipped.
        /// </summary>
        bool IsOnBackgroundMode { get; }

        void ShowMenu();
    }
}
