/*
 * Opens the online store feature, optionally with an argument bundle. The second overload packs
 * the default tab index and facility ids under the keys that OnlineStoreFragment reads in
 * OnCreate.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using CyleRa.Business.Features;
using CyleRa.Droid.Setup;

namespace CyleRa.Droid.OnlineStore.Fragments
{
    public static class OnlineStoreFragmentHelper
    {
        public static void ShowOnlineStore(Context context, Bundle args = null)
        {
            GnFeatureType.OnlineStore.ShowFeature(context, args);
        } 

        public static void ShowOnlineStore(Context context, int activeTabIndex, IEnumerable<int> facilityIds)
        {
            var bundle = new Bundle();
            bundle.PutInt(OnlineStoreFragment.ActiveTabByDefaultKey, activeTabIndex);
            // A null facilityIds stores a null array, which OnlineStoreFragment reads back as an
            // empty sequence.
            bundle.PutIntArray(OnlineStoreFragment.FacilityIdsKey, facilityIds?.ToArray());
            ShowOnlineStore(context, bundle);
        }
    }
}
