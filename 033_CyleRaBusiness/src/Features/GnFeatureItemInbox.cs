/*
 * Feature item that also carries which tab to show, defaulting to 0. The second constructor copies
 * Index, Type, Zone and Label from an existing item and adds the tab index.
 */
using System;
namespace CyleRa.Business.Features
{
    public class GnFeatureItemInbox : GnFeatureItem
    {
        public int ActiveTabIndex { get; set; }

        public GnFeatureItemInbox(int index, GnFeatureType type, GnFeatureZone zone, string title = "", int activeTabIndex = 0): base(index, type, zone, title)
        {
            ActiveTabIndex = activeTabIndex;
        }

        public GnFeatureItemInbox(GnFeatureItemBase featureItemBase, int activeTabIndex) : this(featureItemBase.Index, featureItemBase.Type,
               featureItemBase.Zone, featureItemBase.Label, activeTabIndex)
        {
        }
    }
}
