/*
 * Feature entry that is always active and also carries the facility ids that gift certificates
 * apply to; the ids can be replaced after construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.Features
{
    public class GnFeatureItemGiftCertificates : GnFeatureItem
    {
        public IEnumerable<int> FacilityIds { get; set; }

        public GnFeatureItemGiftCertificates(int index, GnFeatureType type, GnFeatureZone zone,
            string title = "", IEnumerable<int> facilityIds = null) :
            base(index, type, zone, title)
        {
            FacilityIds = facilityIds;
        }

        /// <summary>
        /// Rebuilds from an existing entry, using its resolved Label as the title; Id is not copied
        /// but derived again from index, type and zone.
        /// </summary>
        public GnFeatureItemGiftCertificates(GnFeatureItemBase featureItemBase, IEnumerable<int> facilityIds) :
            this(featureItemBase.Index, featureItemBase.Type, featureItemBase.Zone, featureItemBase.Label, facilityIds)
        {

        }
    }
}
