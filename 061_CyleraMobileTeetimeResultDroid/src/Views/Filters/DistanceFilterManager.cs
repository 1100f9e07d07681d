/*
 * Edits the search radius in miles with a single-thumb slider that runs from 5 to 75. Initialize
 * loads the stored radius into the slider and the label, the slider handler keeps the pending
 * value in val, and ApplyFilters writes val to the provider. Reset restores the provider's
 * default, which only shows on screen after Initialize runs again.
 */
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.Providers;
using IO.Taltenix.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    class DistanceFilterManager : BaseFilterManager
    {
        private TextView label;
        private MultiSlider seekbar;
        private const int min = 5;
        private const int max = 75;
        private int val;

        public DistanceFilterManager(View view) : base(view)
        {

        }

        public override void ApplyFilters()
        {
            FilterProvider.DistanceInMiles = val;
        }

        public override void Initialize(bool registerEvent = true)
        {
            label = view.FindViewById<TextView>(Resource.Id.distance_value);
            seekbar = view.FindViewById<MultiSlider>(Resource.Id.distance_bar);
            seekbar.SetMin(min);
            seekbar.SetMax(max);

            // The stored radius is truncated to whole miles; for example, 25 gives the label "25
            // Miles" and puts the thumb at 25.
            val = (int)FilterProvider.DistanceInMiles;
            var prefix = "{0} Miles";
            label.Text = string.Format(prefix, val);
            seekbar.GetThumb(0).SetValue(val);
            // Skipping registration on re-initialization keeps a single handler on the slider.
            if (registerEvent)
                seekbar.ValueChanged += (object sender, MultiSlider.ValueChangedEventArgs e) =>
                 {
                     val = e.P3;
                     label.Text = string.Format(prefix, val);
                 };
        }

        public override void Reset()
        {
           FilterProvider.Reset(SettingsFilterType.DistanceInMiles);
        }
    }
}
