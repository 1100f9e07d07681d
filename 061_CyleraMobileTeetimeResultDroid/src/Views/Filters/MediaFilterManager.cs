/*
 * Edits the media filter with one switch. Initialize loads the stored value into the switch and
 * ApplyFilters reads the switch back, so registerEvent is not used.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    class MediaFilterManager : BaseFilterManager
    {
        private SwitchCompat media;

        public MediaFilterManager(View view) : base(view)
        {
        }

        public override void ApplyFilters()
        {
            FilterProvider.MediaOn = media.Checked;
        }

        public override void Initialize(bool registerEvent = true)
        {
            media = view.FindViewById<SwitchCompat>(Resource.Id.media_switch);
            media.Checked = FilterProvider.MediaOn;
        }

        public override void Reset()
        {
            FilterProvider.Reset(SettingsFilterType.MediaOn);
        }
    }
}
