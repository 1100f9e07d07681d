/*
 * Binds one switch to the filter provider's PrivateCoursesOnly setting. Initialize copies the
 * provider value into the switch, ApplyFilters copies the switch back, and Reset asks the provider
 * to reset only that setting.
 */
using Android.Widget;
using Android.Views;
using AndroidX.AppCompat.App;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilitySummaryResult.SearchResult.Filters
{
    public class PrivateCoursesFilterManager : BaseFilterManager
    {
        /// <summary>
        /// Looked up on every access from the view passed to the base class.
        /// </summary>
        protected AndroidX.AppCompat.Widget.SwitchCompat PrivateCourseSwitch => this.view.FindViewById<AndroidX.AppCompat.Widget.SwitchCompat>(Resource.Id.privateCourse_switch);

        public PrivateCoursesFilterManager(View view) : base(view)
        {
        }

        public override void Initialize(bool registerEvent = true)
        {
            PrivateCourseSwitch.Checked = FilterProvider.PrivateCoursesOnly;
        }

        public override void ApplyFilters()
        {
            FilterProvider.PrivateCoursesOnly = PrivateCourseSwitch.Checked;
        }

        public override void Reset()
        {
            this.FilterProvider.Reset(SettingsFilterType.PrivateCoursesOnly);
        }
    }
}
