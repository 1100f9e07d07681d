// Stands in for more of AndroidX.Fragment's child fragments (Xamarin.AndroidX.Fragment): a fragment
// that a fragment's child fragment manager adds into a frame or a view pager of that fragment's
// views shows inside it, as on a device (a view pager's pages, a bottom sheet's content).
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.Fragment.App
{
    static class ChildFragments
    {
        /// <summary>The views of the child fragments added into the container by the fragments whose views hold it.</summary>
        public static IEnumerable<View> In (ViewGroup container, IEnumerable<View> shown)
        {
            var activity = container.Context as FragmentActivity;
            if (activity == null || container.Id == 0 || container.Id == -1)
                return shown;
            var views = shown.ToList ();
            foreach (var fragment in Holding (activity.SupportFragmentManager, container))
                if (fragment.ContainerId == container.Id && fragment.View != null && fragment.View.Parent == null && !views.Contains (fragment.View))
                    views.Add (fragment.View);
            return views;
        }

        static IEnumerable<Fragment> Holding (FragmentManager manager, View container)
        {
            foreach (var fragment in manager?.Fragments ?? new Fragment [0]) {
                var children = fragment.childFragmentManager;
                if (children == null)
                    continue;
                if (Contains (fragment.View, container))
                    foreach (var child in children.Fragments)
                        yield return child;
                foreach (var child in Holding (children, container))
                    yield return child;
            }
        }

        static bool Contains (View root, View view)
        {
            for (var at = view; at != null; at = at.Parent as View)
                if (at == root)
                    return true;
            return false;
        }
    }
}

namespace Android.Widget
{
    public partial class FrameLayout
    {
        internal override IEnumerable<View> ShownChildren () => ChildFragments.In (this, base.ShownChildren ());
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        internal override IEnumerable<View> ShownChildren () => ChildFragments.In (this, base.ShownChildren ());
    }
}
