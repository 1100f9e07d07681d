using System;
using System.Collections.Generic;

using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.Menus.Data;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
    /// <summary>
    /// Landing page view contract; FacilityId is nullable because no facility may be chosen yet.
    /// </summary>
    public interface ILandingPageViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayLandingPageService LandingPageService { get; }

        long? FacilityId { get; set; }

        void LoadCategoryProducts(string menuId, string categoryId);

        void ShowAllOrders();

        void ShowError(string message, Exception ex);

        void ShowOrder(string orderId, long facilityId);

        void ShowCheckIn(SmartPlayReservationDetail reservation);

        void OnLandingPageResult(IList<MenuItem> landingPageItems);

        /// <summary>
        /// By default the landing page reloads when returning; pass false to keep the current
        /// content.
        /// </summary>
        void BackToLandingPage(bool reload = true);
        
        /// <summary>
        /// Offers other nearby courses with the given title and subtitle texts.
        /// </summary>
        void FindDifferentCourse(string title, string subTitle, List<BaseNearbyCourse> nearbyCourseList);
        
        void UpdateUpcomingReservations(bool showReservations);
    }
}
