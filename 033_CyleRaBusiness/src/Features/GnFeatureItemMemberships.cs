/*
 * Feature item that carries the facility ids it applies to. The second constructor copies Index,
 * Type, Zone and Label from an existing item. FacilityIds is stored as given, so it stays null
 * when none are passed.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Features
{
    public class GnFeatureItemMemberships : GnFeatureItem
    {
        public IEnumerable<int> FacilityIds { get; set; }

        public GnFeatureItemMemberships(int index, GnFeatureType type, GnFeatureZone zone, string title = "", IEnumerable<int>  facilityIds = null) : base(index, type, zone, title)
        {
            FacilityIds = facilityIds;
        }

        public GnFeatureItemMemberships(GnFeatureItemBase featureItemBase, IEnumerable<int> facilityIds) : this(featureItemBase.Index, featureItemBase.Type,
               featureItemBase.Zone, featureItemBase.Label, facilityIds)
        {
        }
    }
}
