/*
 * Declares what a facility search results view provides: UI-thread dispatch, a busy indicator,
 * page title and filter bar setup, summary results or a no-results notice, item clicks, and
 * separate general and current location errors.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.FacilitySearch
{
    public interface IFacilitySearchResultsViewManager
    {
        void InvokeActionOnUiThread(Action action);
        void OnError(Exception ex);
        void OnFacilitySearchResultsLoaded(IList<ItemSummaryResult> results);
        void OnItemResultClick(ItemResult obj);
        void IsBusy(bool isBusy);
        void SetUi(string pageTitle, List<FilterTypes> filterBarItems);
        void NoFacilityResultsFound();
        void CurrentLocationError(Exception ex);
    }
}
