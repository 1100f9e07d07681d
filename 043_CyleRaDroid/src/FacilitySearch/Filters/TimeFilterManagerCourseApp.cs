/*
 * Keeps an hour-of-day range filter on a two-thumb slider running from hour 4 to hour 23. In the
 * stored MinHour and MaxHour, 0 means that side has no limit. Initialize finds the views, places
 * the thumbs, treating a stored 0 as the matching end of the slider, and can attach a handler.
 * That handler passes the thumb values to GetLabel, which returns the label text and the hours to
 * keep, with 0 for any side left at its end. ApplyFilters copies those hours to FilterProvider.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using Cylera.Mobile.TeetimesResult.Providers;
using IO.Taltenix.Widget;

namespace CyleRa.Droid.FacilitySearch.Filters
{
    class TimeFilterManagerCourseApp : BaseFilterManager
    {
        protected TextView label;
        protected MultiSlider seekbar;

        /// <summary>
        /// The ends of the slider. A thumb at either end counts as no limit on that side.
        /// </summary>
        protected const int minHour = 4;
        protected const int maxHour = 23;

        protected int minH;
        protected int maxH;

        public TimeFilterManagerCourseApp(View view) : base(view)
        {
        }

        public override void ApplyFilters()
        {
            FilterProvider.MinHour = minH;
            FilterProvider.MaxHour = maxH;
        }

        public override void Initialize(bool registerEvent = true)
        {
            label = view.FindViewById<TextView>(Resource.Id.timeRangeText);
            seekbar = view.FindViewById<MultiSlider>(Resource.Id.seekbar);
            SliderStyles.SetPrimaryStyle(seekbar, true);

            seekbar.SetMin(minHour);
            seekbar.SetMax(maxHour);
            seekbar.StepsThumbsApart = 3;

            // A stored 0 puts the left thumb at 4 and the right thumb at 23, the no-limit
            // positions.
            seekbar.GetThumb(0).SetValue(FilterProvider.MinHour == 0 ? minHour : FilterProvider.MinHour);
            seekbar.GetThumb(1).SetValue(FilterProvider.MaxHour == 0 ? maxHour : FilterProvider.MaxHour);
            // The fields take the stored values as they are, so a 0 stays 0 and ApplyFilters
            // writes it back unchanged.
            minH = FilterProvider.MinHour;
            maxH = FilterProvider.MaxHour;
            if (registerEvent)
            {
                seekbar.mOnThumbPosChange += (sender, e) =>
                {
                    var min = seekbar.GetThumb(0).Value;
                    var max = seekbar.GetThumb(1).Value;

                    (var labelText, var min_h, var max_h) = GetLabel(min, max);
                    minH = min_h;
                    maxH = max_h;
                    label.Text = labelText;
                };
            }
        }

        /// <summary>
        /// Returns the text, the minimum hour and the maximum hour. In an English culture: (6, 18)
        /// gives "6:00 AM - 6:00 PM", 6, 18; (8, 23) gives "From 8:00 AM", 8, 0; (4, 18) gives
        /// "Until 6:00 PM", 0, 18; (4, 23) gives "Any time", 0, 0.
        /// </summary>
        public (string, int, int) GetLabel(int t1, int t2)
        {
            // A 0 is read as the matching end, so it falls into the no-limit branch for that side.
            t1 = t1 == 0 ? minHour : t1;
            t2 = t2 == 0 ? maxHour : t2;

            var min_t = 0;
            var max_t = 0;
            string timeRange;
            if (t1 > minHour && t2 < maxHour)
            {
                // Today's date plus the hour count is used only to format the hour as a clock
                // time.
                var timeOne = DateTime.Today.Add(TimeSpan.FromHours(t1));
                var timeTwo = DateTime.Today.Add(TimeSpan.FromHours(t2));
                timeRange = $"{timeOne:h:mm tt} - {timeTwo:h:mm tt}";
                min_t = t1;
                max_t = t2;
            }
            else if (t1 > minHour)
            {
                var timeOne = DateTime.Today.Add(TimeSpan.FromHours(t1));
                timeRange = $"From {timeOne:h:mm tt}";
                min_t = t1;
            }
            else if (t2 < maxHour)
            {
                var timeTwo = DateTime.Today.Add(TimeSpan.FromHours(t2));
                timeRange = $"Until {timeTwo:h:mm tt}";
                max_t = t2;
            }
            else
            {
                timeRange = "Any time";
            }

            return (timeRange, min_t, max_t);
        }

        public override void Reset()
        {
            FilterProvider.Reset(SettingsFilterType.MinHour);
            FilterProvider.Reset(SettingsFilterType.MaxHour);
        }
    }
}
