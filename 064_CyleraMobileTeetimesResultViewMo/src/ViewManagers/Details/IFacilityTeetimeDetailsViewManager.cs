/*
 * Declares the callbacks a facility tee time details view implements, extending IBaseViewManager.
 * Implementers receive loaded tee times, sold tee time info, the facility image and details, a top
 * announcement and promoted campaign data. They are also asked to go to checkout, go back and
 * reload results, show filters, copy text and show toast messages. Errors are split by source,
 * with separate callbacks for initialization, API responses with their HTTP status, connectivity,
 * next deals and alternate tee times.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.TeetimesResult.Exceptions;
using Cylera.Mobile.TeetimesResult.Models;
using System.Net;
using Splat;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewManagers.Details
{
    public interface IFacilityTeetimeDetailsViewManager : IBaseViewManager
    {
        int MaxSouldOutItemCount { get; }
        void OnInitializationError(ModuleDependencyException ex);
        void OnTeetimesLoaded(IList<ItemTeetimeResult> items);
        /// <summary>
        /// An empty result here comes with the search options, unlike
        /// IResultViewManager.OnNoResultsLoaded, which takes no arguments.
        /// </summary>
        void OnNoResultsLoaded(IList<TeetimeSearchOptions> searchOptions);
        void ActiveSearchDateCorrected(DateTime datetime);
        void OnApiResultError(Exception ex, HttpStatusCode statusCode);
        void OnConnectivityError(Exception ex);
        void OnFacilityImageReceived(IBitmap bitmap);
        void ReportError(Exception ex);
        void OnSoldTeetimeInfoReceived(List<ItemTeetimeResult> hotdealList);
        void ShowMultipleRateItem(ItemTeetimeResult item);
        void GoToCheckout(ItemTeetimeResult teetimeResult, FacilityDetail facilityResult);
        void GoToCheckout(RollTeeTime teetimeResult, FacilityDetail facilityResult);
        /// <summary>
        /// The next deals list arrives together with the nextDeals action, which the view keeps and
        /// invokes itself.
        /// </summary>
        void OnNextDealsInfoReceived(List<ItemTeetimeResult> items, Action nextDeals);
        void OnErrorNextDeals(Exception obj);
        void OnConnectivityErrorNextDeals(Exception obj);
        void OnApiResultErrorNextDeals(Exception ex, HttpStatusCode statusCode);
        void OnNextDealsInfoNotFound(string title, string message, string btnTxt);
        void OnTopAnnouncementLoaded(ItemAdsResult topAd);
        void GoBackAndLoadResults();
        void OnFacilityDetailReceived(FacilityDetailsWrapper facilityDetails);
        void ShowFilters();
        void OnAlternateTeetimeError(Exception ex);

        void OnNoResultsFormLoaded(WebFormOption option);
        void SetUpPromotedCampaignsView(string promoAvaliableTitle, List<FacilityPromotedCampaign> promotedCampaignsItems);
        void ShowToastMessage(string message);
        void CopyToClipboard(string copy);
        void ShowPromotedCampaignsView(bool showPromotedCampaignView);
        void ShowAvaliablePromotedCampaignButton(FacilityPromotedCampaignsButton facilityPromotedCampaignsItems);
    }
}
