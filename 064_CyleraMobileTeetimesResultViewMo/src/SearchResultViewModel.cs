/*
 * Shows search results whose item summaries call back into the search view manager for tee time
 * actions. The first load is always forced. Later loads pass the caller's flag through, and each
 * load fetches the top announcement after the base load.
 */
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models;
using Splat;
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public class SearchResultViewModel : ResultsViewModel
    {
        protected bool firstLoad;

        public SearchResultViewModel(IResultViewManager viewManager, bool showFeaturedCourse = true) : base(viewManager, showFeaturedCourse)
        {
            firstLoad = true;
        }

        public override void LoadResults(bool force)
        {
            // firstLoad is cleared here, so only the very first call overrides a false force flag.
            if (firstLoad)
            {
                force = true;
                firstLoad = false;
            }
            base.LoadResults(force);
            LoadTopAnnouncement();
        }

        protected override List<ItemResult> ConvertList(FacilitySummaryCollection obj)
        {
            var list = base.ConvertList(obj);

            return list;
        }

        protected override ItemResult ToItemResult(FacilitySummaryListItem x, int count)
        {
            ItemResult item = base.ToItemResult(x, count);
            // Callbacks are attached only when the item is a summary and the manager supports
            // search actions; otherwise the base item comes back unchanged. Regular and roll tee
            // time selections share one handler.
            if (item is ItemSummaryResult && this.viewManager is ISearchResultViewManager)
            {
                var itemSummary = (ItemSummaryResult)item;
                var manager = (ISearchResultViewManager)this.viewManager;
                itemSummary.IsBusyAction = viewManager.IsBusy;
                itemSummary.OnErrorAction = manager.OnTeetimeError;
                itemSummary.OnTeetimeSelectedAction = manager.OnTeetimeSelected;
                itemSummary.OnRollTeeTimeSelectedAction = manager.OnTeetimeSelected;
                itemSummary.ShowMultipleRateItemAction = manager.ShowMultipleRateItem;
            }

            return item;
        }
    }
}
