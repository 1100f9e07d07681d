using System;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    /// <summary>
    /// A favourite course to remove: its row in the list and its facility.
    /// </summary>
    public class ListIndexFacilityIdEventArgs : EventArgs
    {
        public int ListIndex { get; set; }

        public int FacilityId { get; set; }
    }

    /// <summary>
    /// A favourite course picked in the list.
    /// </summary>
    public class FacilityDetailsEventArgs : EventArgs
    {
        public FacilityDetail FacilityDetail { get; set; }
    }
}
