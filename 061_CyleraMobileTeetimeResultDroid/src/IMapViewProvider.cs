/*
 * Exposes a list of item summaries and a map result view model to the code that draws the map.
 */
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public interface IMapViewProvider
    {
        IList<ItemSummaryResult> Items { get; }

        MapResultViewModel ViewModel { get; }
    }
}
