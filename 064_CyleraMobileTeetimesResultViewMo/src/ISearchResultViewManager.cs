/*
 * Extends the results view callbacks with tee time selection for either an ItemTeetimeResult or a
 * RollTeeTime, a request to show multiple rates, and a tee time error that carries a message.
 */
using System;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.TeetimesResult.Models.Api;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public interface ISearchResultViewManager : IResultViewManager, IBaseViewManager
    {
        void OnTeetimeError(Exception ex, string errorMessage);
        void OnTeetimeSelected(ItemTeetimeResult item);
        void OnTeetimeSelected(RollTeeTime item);
        void ShowMultipleRateItem(ItemTeetimeResult item);
    }
}
