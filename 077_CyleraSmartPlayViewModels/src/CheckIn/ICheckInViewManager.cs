/*
 * View contract for the check-in confirmation: it supplies the reservation detail, decides whether
 * to show an ad, renders the built rows, and handles errors, back navigation, facility details and
 * compete links.
 */
using System;
using System.Collections.Generic;

using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.ViewModels.CheckIn
{
    public interface ICheckInViewManager : IBaseSmartPlayViewManager
    {
        SmartPlayReservationDetail ReservationDetail { get; set; }

        bool ShowAd();

        void RefreshUi(string title, IList<IPayCheckInItem> items);

        void OnError(string message, Exception ex, bool dissmiss);

        void NavigateBack();

        void OpenFacilityDetails(long facilityId);

        void OpenCompeteLink(string urlToCompete);
    }
}
