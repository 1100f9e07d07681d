// Stands in for more of AndroidX.Fragment (Xamarin.AndroidX.Fragment) for the course app's
// screens that place fragments inside a fragment (the store's tabs, the Home sections, the
// inbox's tab): a fragment added through a fragment's own (child) manager shows in the frame or
// pager with its container id, as the activity's fragments show in theirs.
using System.Collections.Generic;
using AndroidX.Fragment.App;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        /// <summary>The children shown, then the views of fragments that fragments placed into this container.</summary>
        internal IEnumerable<View> WithChildFragmentViews (IEnumerable<View> shown)
        {
            foreach (var child in shown)
                yield return child;
            var activity = Context as FragmentActivity;
            if (activity == null || Id == 0 || Id == -1)
                yield break;
            var managers = new Stack<FragmentManager> ();
            foreach (var fragment in activity.SupportFragmentManager.Fragments)
                if (fragment.childFragmentManager != null)
                    managers.Push (fragment.childFragmentManager);
            while (managers.Count > 0)
                foreach (var fragment in managers.Pop ().Fragments) {
                    if (fragment.ContainerId == Id && fragment.View != null && fragment.View.Parent == null)
                        yield return fragment.View;
                    if (fragment.childFragmentManager != null)
                        managers.Push (fragment.childFragmentManager);
                }
        }
    }
}

namespace Android.Widget
{
    public partial class FrameLayout
    {
        internal override IEnumerable<Android.Views.View> ShownChildren () => WithChildFragmentViews (base.ShownChildren ());
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        internal override IEnumerable<Android.Views.View> ShownChildren () => WithChildFragmentViews (base.ShownChildren ());
    }
}
