// Stands in for more of AndroidX.ViewPager and Material's TabLayout (Xamarin.AndroidX.ViewPager,
// Xamarin.Google.Android.Material) for the course app's tab screens: page titles, a tab bar set up
// from a pager (one tab per page, titled by the adapter; selecting a tab turns the pager to its
// page) and custom tab views, which the tab bar then holds.
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace AndroidX.ViewPager.Widget
{
    public abstract partial class PagerAdapter
    {
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted (int position) => null;
    }
}

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout
    {
        ViewPager setupPager;

        /// <summary>Replaces the tabs with one per page of the pager's adapter.</summary>
        public void SetupWithViewPager (ViewPager viewPager)
        {
            foreach (var tab in tabs)
                tab.SetCustomView (null);
            tabs.Clear ();
            SelectedTabPosition = -1;
            if (setupPager == null)
                TabSelected += (sender, e) => setupPager.CurrentItem = e.Tab.Position;
            setupPager = viewPager;
            var adapter = viewPager?.Adapter;
            for (int i = 0; i < (adapter?.Count ?? 0); i++)
                AddTab (NewTab ().SetText (adapter.GetPageTitleFormatted (i)?.ToString ()));
        }

        public partial class Tab
        {
            public View CustomView { get; private set; }

            /// <summary>The view shown for the tab instead of its text.</summary>
            public Tab SetCustomView (View view)
            {
                if (CustomView != null)
                    parent.RemoveView (CustomView);
                CustomView = view;
                if (view != null)
                    parent.AddView (view);
                return this;
            }
        }
    }
}
