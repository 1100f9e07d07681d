/*
 * Holds available tee times, hot deals and promoted campaigns as one result.
 */
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class TeetimesAvailableWrapper : ResultWrapper
    {
        public IList<ItemTeetimeResult> Results { get; set; }
        public IList<ItemTeetimeResult> Hotdeals { get; set; }
        public IList<PromotedCampaign> PromotedCampaigns { get; set; }

        /// <summary>
        /// True when Results is null or empty, because null?.Count &gt; 0 gives null and null !=
        /// true is true.
        /// </summary>
        public override bool IsEmpty => Results?.Count > 0 != true;
    }
}
