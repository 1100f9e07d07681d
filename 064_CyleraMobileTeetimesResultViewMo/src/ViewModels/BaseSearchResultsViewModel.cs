using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels
{
    /// <summary>
    /// Base of the search result view models (list and map).
    /// </summary>
    public abstract class BaseSearchResultsViewModel
    {
        public const string SmartPlayTagCode = "SP";

        /// <summary>
        /// Reads a facility's badges from its tags: tier 1 of the promoted programme is Featured,
        /// tier 2 Top Pick.
        /// </summary>
        protected virtual FacilityFlagValues MapToFacilityFlagValues(IList<FacilityTag> tags)
        {
            return new FacilityFlagValues
            {
                Featured = tags.ContainsTag(FacilityTags.PmpT1),
                TopPick = tags.ContainsTag(FacilityTags.PmpT2),
                Private = tags.ContainsTag(FacilityTags.Private),
                SmartPlay = tags?.Any(x => string.Equals(x?.FacilityTagCode, SmartPlayTagCode, StringComparison.OrdinalIgnoreCase)) == true
            };
        }
    }

    public class FacilityFlagValues
    {
        public bool Featured { get; set; }

        public bool TopPick { get; set; }

        public bool Private { get; set; }

        public bool SmartPlay { get; set; }
    }
}
