/*
 * Edits the hot-deals-only switch, and shows the sponsor image when hot-deal sponsorship is
 * enabled. The switch state is read straight from the view when ApplyFilters runs, so no pending
 * value is kept, and registerEvent has no effect here.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using FFImageLoading;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    public class HotdealFilterManager : BaseFilterManager
    {
        protected IHotDealSponsorConfiguration HotDealSponsor => ConfigProvider?.HotDealSponsor;
        protected IConfigurationProvider ConfigProvider => ServiceLocator.Get<IConfigurationProvider>();

        /// <summary>
        /// Both views are looked up in the section's view on every access.
        /// </summary>
        protected ImageView ImageView => view.FindViewById<ImageView>(Resource.Id.imageView);
        protected SwitchCompat HotdealSwitch => view.FindViewById<SwitchCompat>(Resource.Id.hotdeal_switch);

        protected SwitchCompat hotdeal;

        public HotdealFilterManager(View view) : base(view)
        {
        }

        public override void Initialize(bool registerEvent = true)
        {
            HotdealSwitch.Checked = FilterProvider.HotDealsOnly;
            var hasImage = HotDealSponsor?.IsEnabled ?? false;

            // The image is hidden first, so it stays hidden whenever the sponsor configuration is
            // missing or disabled.
            ImageView.Visibility = ViewStates.Gone;
            if (hasImage)
            {
                // FFImageLoading loads the sponsor image from its URL and places it into the view.
                ImageService.Instance
                    .LoadUrl(HotDealSponsor.ImageUrl)
                    .Into(ImageView);

                ImageView.Visibility = ViewStates.Visible;
            }
        }

        public override void ApplyFilters()
        {
            FilterProvider.HotDealsOnly = HotdealSwitch.Checked;

        }

        public override void Reset()
        {
            FilterProvider.Reset(SettingsFilterType.HotDealsOnly);
        }
    }
}
