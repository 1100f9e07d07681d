// Stands in for more of AndroidX.Fragment (Xamarin.AndroidX.Fragment) for Compete's round setup
// sheets (038): a fragment that a fragment adds through its child fragment manager (a bottom
// sheet's content, the course search) shows in the frame that holds its container id, as the
// activity's own fragments do.
using System.Collections.Generic;
using Android.Views;

namespace Android.Widget
{
    public partial class FrameLayout
    {
        internal override IEnumerable<View> ShownChildren ()
        {
            foreach (var child in base.ShownChildren ())
                yield return child;
            var activity = Context as AndroidX.Fragment.App.FragmentActivity;
            if (activity == null || Id == 0 || Id == -1)
                yield break;
            foreach (var fragment in ChildFragments (activity.SupportFragmentManager))
                if (fragment.ContainerId == Id && fragment.View != null && fragment.View.Parent == null)
                    yield return fragment.View;
        }

        /// <summary>The fragments added by the manager's fragments, and theirs.</summary>
        static IEnumerable<AndroidX.Fragment.App.Fragment> ChildFragments (AndroidX.Fragment.App.FragmentManager manager)
        {
            foreach (var fragment in manager.Fragments) {
                if (fragment.childFragmentManager == null)
                    continue;
                foreach (var child in fragment.childFragmentManager.Fragments)
                    yield return child;
                foreach (var child in ChildFragments (fragment.childFragmentManager))
                    yield return child;
            }
        }
    }
}
