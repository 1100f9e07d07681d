// Stands in for more of AndroidX.Fragment (Xamarin.AndroidX.Fragment) for the course app's
// screens that place fragments inside a fragment (the store's tabs, the Home sections, the
// inbox's tab): a fragment added through a fragment's own (child) manager shows in the frame or
// pager with its container id, as the activity's fragments show in theirs; a fragment whose view
// has a frame with the id of the container it is in (Manage Payments) shows once, in the outer one;
// a fragment adapter's page made through a fragment's child fragment manager shows in its pager
// (the stats pages, the GPS round's hole pages).
using System.Collections.Generic;
using AndroidX.Fragment.App;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        /// <summary>
        /// The children shown (but a fragment's view holding this frame, when a frame of its view
        /// has its container's id), then the views of fragments that a fragment placed into a
        /// container of its own view with this id.
        /// </summary>
        internal IEnumerable<View> WithChildFragmentViews (IEnumerable<View> shown)
        {
            foreach (var child in shown)
                if (!IsWithin (child))
                    yield return child;
            var activity = Context as FragmentActivity;
            if (activity == null || Id == 0 || Id == -1)
                yield break;
            var parents = new Stack<Fragment> (activity.SupportFragmentManager.Fragments);
            while (parents.Count > 0) {
                var parent = parents.Pop ();
                foreach (var fragment in parent.childFragmentManager?.Fragments ?? new Fragment [0]) {
                    if (fragment.ContainerId == Id && fragment.View != null && fragment.View.Parent == null && IsWithin (parent.View))
                        yield return fragment.View;
                    parents.Push (fragment);
                }
            }
        }

        bool IsWithin (View root)
        {
            for (View view = this; view != null; view = view.Parent as View)
                if (view == root)
                    return true;
            return false;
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
        internal override IEnumerable<Android.Views.View> ShownChildren ()
        {
            var shown = new List<Android.Views.View> (WithChildFragmentViews (base.ShownChildren ()));
            if (shownItem is AndroidX.Fragment.App.Fragment page && page.View != null && page.View.Parent == null && !shown.Contains (page.View))
                shown.Add (page.View);
            return shown;
        }
    }
}
