/*
 * Declares what an expanded tee time row view must provide: refreshing a row with its two text
 * labels and single-cell flag, running actions on the UI thread, a busy indicator, selection of
 * either tee time type, multiple-rate display, and errors that come with an unknown-error message.
 */
using Cylera.Mobile.TeetimesResult.Models;
using System;
using Cylera.Mobile.TeetimesResult.Models.Api;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public interface ITeetimeExpandedViewManager
    {
        void RefreshResults(TeetimeExpandedRow result, string moreTeetimesText, string justDealsText, bool singleCell);
        void InvokeActionOnUiThread(Action action);
        void RefreshItemData();
        void ShowMultipleRateItem(ItemTeetimeResult item);
        void IsBusy(bool isBusy);
        void OnTeetimeSelected(ItemTeetimeResult teetimeResult);
        void OnTeetimeSelected(RollTeeTime teetimeResult);
        void OnError(Exception ex, string unknownErrorMessage);
    }
}
