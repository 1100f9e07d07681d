/*
 * Declares a readable and writable list of teetime result items that are held as deals.
 */
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public interface IDealsProvider
    {
        List<ItemTeetimeResult> AvalilableDeals { get; set; }
    }
}
