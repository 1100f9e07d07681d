/*
 * Extends the shared all-filters dialog with a sponsor ad slot and a scrollable filter layout
 * sized for a given quick-link location. The constructor writes the ad flag into the app-wide
 * filters sponsor config. OnResume places an ad fragment into the adFrame container when the
 * sponsor is enabled. GetView swaps the main filter layout for its scrollable variant, whose
 * height comes from the location's ad container height.
 */
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business.Services.AppConfig;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Business.QuickLinks;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Util;
using CyleRa.Droid.QuickLinks;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using CyleRa.Model;
using System;

namespace CyleRa.Droid.Fragments
{
    public class AllFiltersViewDialogOverride : AllFiltersViewDialog
    {
        protected QuickLinkLocations quickLinkLocation;

        public AllFiltersViewDialogOverride(QuickLinkLocations quickLinkLocation, bool isAdEnabled)
        {
            this.quickLinkLocation = quickLinkLocation;
            // This writes global config, not a field of this dialog, so the value stays in effect
            // for other readers until something overwrites it.
            AppConfigService.Configs.FiltersSponsorConfig.IsEnabled = isAdEnabled;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (FilterSponsor.IsEnabled)
            {
                var adFragment = AdFragment.NewInstance(Context);
                adFragment.QuickLinkLocation = quickLinkLocation;
                // Replace rather than Add keeps a single ad fragment in adFrame when OnResume runs
                // again.
                ChildFragmentManager.BeginTransaction()
                  .Replace(Resource.Id.adFrame, adFragment)
                  .Commit();
            }
        }

        protected override Android.Views.View GetView(int ly, LinearLayout filterContainer, Android.Views.LayoutInflater inflater)
        {
            var view = inflater.Inflate(ly, filterContainer, false);
            if (ly == Resource.Layout.all_filters_view)
            {
                 view = inflater.Inflate(Resource.Layout.all_filters_view_scrollable, filterContainer, false);
                 view.LayoutParameters = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, QuickLinksUtil.GetAdViewContainerHeight(quickLinkLocation));
            }
            return view;
        }
    }
}
