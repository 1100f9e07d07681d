// Stands in for more of AndroidX.ViewPager (Xamarin.AndroidX.ViewPager): a fragment adapter's page
// made through a fragment's child fragment manager shows in the pager, as the activity's own
// fragments show in their containers.
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        internal override IEnumerable<View> ShownChildren ()
        {
            var shown = new List<View> (base.ShownChildren ());
            if (shownItem is AndroidX.Fragment.App.Fragment page && page.View != null && page.View.Parent == null && !shown.Contains (page.View))
                shown.Add (page.View);
            return shown;
        }
    }
}
