/*
 * Holds sold tee times keyed by an int, and is empty when that dictionary is null or has no
 * entries.
 */
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class TeetimesSoldWrapper : ResultWrapper
    {
        public IDictionary<int, ItemTeetimeResult> Results { get; set; }

        public override bool IsEmpty => Results?.Count > 0 != true;
    }
}
