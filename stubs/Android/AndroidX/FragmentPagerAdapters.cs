// Stands in for the page making of AndroidX.ViewPager and the fragment pager adapters
// (Xamarin.AndroidX.ViewPager, Xamarin.AndroidX.Fragment): the pager shows its current page only,
// made by its adapter when the adapter is set or the page changes, and the page shown before is
// taken down; a fragment adapter's page is the fragment it gets for the position, added into the
// pager through the fragment manager (hidden from the user until it is added, then shown) and
// removed when another page is shown. A fragment's user-visible hint is kept.
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.ViewPager.Widget
{
    public abstract partial class PagerAdapter
    {
        public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => null;

        public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) { }

        public virtual bool IsViewFromObject (View view, Java.Lang.Object @object) => view == @object;
    }

    public partial class ViewPager
    {
        PagerAdapter shownAdapter;
        Java.Lang.Object shownItem;
        int shownPosition;

        partial void ShowCurrentPage ()
        {
            if (shownAdapter != null && shownItem != null)
                shownAdapter.DestroyItem (this, shownPosition, shownItem);
            shownAdapter = Adapter;
            shownItem = null;
            shownPosition = CurrentItem;
            if (shownAdapter != null && shownPosition >= 0 && shownPosition < shownAdapter.Count)
                shownItem = shownAdapter.InstantiateItem (this, shownPosition);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        public virtual bool UserVisibleHint { get; set; } = true;
    }

    public abstract partial class FragmentPagerAdapter
    {
        public override Java.Lang.Object InstantiateItem (ViewGroup container, int position) => FragmentPages.Add (FragmentManager, container, GetItem (position));

        public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) => FragmentPages.Remove (FragmentManager, @object);

        public override bool IsViewFromObject (View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;
    }

    public abstract partial class FragmentStatePagerAdapter
    {
        public override Java.Lang.Object InstantiateItem (ViewGroup container, int position) => FragmentPages.Add (FragmentManager, container, GetItem (position));

        public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) => FragmentPages.Remove (FragmentManager, @object);

        public override bool IsViewFromObject (View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;
    }

    static class FragmentPages
    {
        /// <summary>The page's fragment goes into the pager, hidden from the user until it is added.</summary>
        public static Fragment Add (FragmentManager manager, ViewGroup container, Fragment fragment)
        {
            if (fragment == null)
                return null;
            fragment.UserVisibleHint = false;
            manager.BeginTransaction ().Add (container.Id, fragment).CommitNow ();
            fragment.UserVisibleHint = true;
            return fragment;
        }

        public static void Remove (FragmentManager manager, Java.Lang.Object page)
        {
            manager.BeginTransaction ().Remove ((Fragment) page).CommitNow ();
        }
    }
}
