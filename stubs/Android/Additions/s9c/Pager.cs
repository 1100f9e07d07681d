// Stands in for more of AndroidX.ViewPager's fragment pages (Xamarin.AndroidX.ViewPager): the page a
// fragment adapter made shows inside the pager whichever fragment manager holds it, as a page of a
// fragment's child fragment manager does on a device (the Compete stats pages).
using System.Collections.Generic;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        internal override IEnumerable<View> ShownChildren ()
        {
            foreach (var child in base.ShownChildren ())
                yield return child;
            var page = shownItem as AndroidX.Fragment.App.Fragment;
            var activity = Context as AndroidX.Fragment.App.FragmentActivity;
            if (page?.View != null && page.View.Parent == null && (activity == null || !activity.SupportFragmentManager.Fragments.Contains (page)))
                yield return page.View;
        }
    }
}
