/*
 * Binds a two-thumb hour slider to the minimum and maximum hour of a shared filter provider.
 * Initialize limits the slider to 4 through 23 and places the thumbs from the provider, where 0
 * stands for no bound. It then seeds minH and maxH through GetLabel. The thumb-move handler
 * recomputes the range and the label text, ApplyFilters writes the pending hours back, and Reset
 * clears both provider values.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using IO.Taltenix.Widget;
using System;
using static IO.Taltenix.Widget.MultiSlider;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    internal class TimeFilterManager : BaseFilterManager
    {
        TextView label;
        MultiSlider seekbar;
        const int minHour = 4; //Min for select
        const int maxHour = 23; //Max for select

        int minH;
        int maxH;

        public TimeFilterManager(View view) : base(view)
        {
        }

        public override void ApplyFilters()
        {
            FilterProvider.MinHour = minH;
            FilterProvider.MaxHour = maxH;
        }

        public override void Initialize(bool registerEvent = true)
        {
            label = view.FindViewById<TextView>(Resource.Id.filter_time);
            seekbar = view.FindViewById<MultiSlider>(Resource.Id.hour_bar);

            seekbar.SetMin(minHour);
            seekbar.SetMax(maxHour);
            seekbar.StepsThumbsApart = 3;

            // A stored 0 puts the thumb at the slider end, so an unset bound shows as the full
            // range.
            seekbar.GetThumb(0).SetValue(FilterProvider.MinHour == 0 ? minHour : FilterProvider.MinHour);
            seekbar.GetThumb(1).SetValue(FilterProvider.MaxHour == 0 ? maxHour : FilterProvider.MaxHour);

            var (_, seedMin, seedMax) = GetLabel(seekbar.GetThumb(0).Value, seekbar.GetThumb(1).Value);
            minH = seedMin;
            maxH = seedMax;
        
            if (registerEvent)
            {
                seekbar.mOnThumbPosChange += (sender, e) =>
                {
                    var v1 = seekbar.GetThumb(0).Value;
                    var v2 = seekbar.GetThumb(1).Value;

                    // minH and maxH follow the thumbs, so ApplyFilters stores the shown range.
                    var (label, min, max) = GetLabel(v1, v2);
                    this.minH = min;
                    this.maxH = max;

                    this.label.Text = label;
                };
            }
        }

        /// <summary>
        /// Turns two thumb values into a label and the hours to store, where an hour at either
        /// slider end becomes 0. For example, 6 and 20 give "6:00 AM - 8:00 PM" with (6, 20), 6 and
        /// 23 give "From 6:00 AM" with (6, 0), and 4 and 23 give "Any time" with (0, 0). The AM/PM
        /// text follows the current culture.
        /// </summary>
        public static (string, int min, int max) GetLabel(int t1, int t2)
        {
            // Thumb values of 0 are read as the slider ends, matching how Initialize treats the
            // provider's 0.
            t1 = t1 == 0 ? minHour : t1;
            t2 = t2 == 0 ? maxHour : t2;

            var label = string.Empty;
            int minH = 0;
            int maxH = 0;

            if (t1 > minHour && t2 < maxHour)
            {
                var time1 = DateTime.Today.Add(TimeSpan.FromHours(t1));
                var time2 = DateTime.Today.Add(TimeSpan.FromHours(t2));
                label = string.Format("{0:h:mm tt} - {1:h:mm tt}", time1, time2);
                minH = t1;
                maxH = t2;
            }
            else if (t1 > minHour)
            {
                var time = DateTime.Today.Add(TimeSpan.FromHours(t1));
                label = string.Format("From {0:h:mm tt}", time);
                minH = t1;
            }
            else if (t2 < maxHour)
            {
                var time = DateTime.Today.Add(TimeSpan.FromHours(t2));
                label = string.Format("Until {0:h:mm tt}", time);
                maxH = t2;
            }
            else
            {
                label = "Any time";
            }


            return (label, minH, maxH);
        }

        public override void Reset()
        {
            FilterProvider.Reset(Cylera.Mobile.TeetimesResult.Providers.SettingsFilterType.MinHour);
            FilterProvider.Reset(Cylera.Mobile.TeetimesResult.Providers.SettingsFilterType.MaxHour);
        }


    }
}
