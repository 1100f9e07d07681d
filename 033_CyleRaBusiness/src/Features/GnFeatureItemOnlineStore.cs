/*
 * Feature item with a tab index and a facility id list. The second constructor copies Index, Type,
 * Zone and Label from an existing item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace CyleRa.Business.Features
{
    public class GnFeatureItemOnlineStore : GnFeatureItem
    {
        public int ActiveTabIndex { get; set; }
        public IEnumerable<int> FacilityIds { get; set; }

        public GnFeatureItemOnlineStore(int index, GnFeatureType type, GnFeatureZone zone, string title = "", int activeTabIndex = 0, IEnumerable<int> facilityIds = null) : base(index, type, zone, title)
        {
            ActiveTabIndex = activeTabIndex;
            // A null id list becomes an empty sequence, so FacilityIds is not null right after
            // construction.
            FacilityIds = facilityIds ?? Enumerable.Empty<int>();
        }

        public GnFeatureItemOnlineStore(GnFeatureItemBase featureItemBase, int activeTabIndex, IEnumerable<int> facilityIds) : this(featureItemBase.Index, featureItemBase.Type,
               featureItemBase.Zone, featureItemBase.Label, activeTabIndex, facilityIds)
        {
        }
    }
}
