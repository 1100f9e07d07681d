/*
 * Declares the callbacks a results view implements, extending IBaseViewManager: loaded results
 * with an optional refresh flag, an empty result, item clicks, corrected search date and preferred
 * location, and the top announcement. Errors arrive through separate callbacks for initialization,
 * current location, connectivity and API responses, which also carry the HTTP status code.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.TeetimesResult.Models;
using System.Net;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public interface IResultViewManager : IBaseViewManager
    {
        void OnInitializationError(ModuleDependencyException ex);
        void OnResultsLoaded(List<ItemResult> items, bool IsTimeToRefresh = false);
        void OnNoResultsLoaded();
        void OnItemResultClick(ItemResult item);
        void ActiveSearchDateCorrected(DateTime datetime);
        void UserPreferedLocationCorrected(UserPreferedLocation location);
        void OnCurrentLocationError(Exception ex);
        void OnApiResultError(Exception ex, HttpStatusCode statusCode);
        void OnConnectivityError(Exception ex);
        void OnTopAnnouncementLoaded(ItemAdsResult topAnnouncement);
    }
}
