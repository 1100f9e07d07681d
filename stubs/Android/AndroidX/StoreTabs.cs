// Stands in for more of AndroidX.ViewPager and Material's TabLayout (Xamarin.AndroidX.ViewPager,
// Xamarin.Google.Android.Material) for the course app's online store (043): the pager's offscreen
// page limit and the tab bar's text, indicator and ripple colours (kept; nothing is drawn). Only
// the members that the project's files call.
using Android.Content.Res;

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        int offscreenPageLimit = 1;

        /// <summary>Pages kept on each side of the current one; the pager keeps at least 1.</summary>
        public virtual int OffscreenPageLimit {
            get { return offscreenPageLimit; }
            set { offscreenPageLimit = value < 1 ? 1 : value; }
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout
    {
        int tabTextColor, selectedTabTextColor, selectedTabIndicatorColor;

        public virtual ColorStateList TabRippleColor { get; set; }

        public virtual void SetTabTextColors (int normalColor, int selectedColor)
        {
            tabTextColor = normalColor;
            selectedTabTextColor = selectedColor;
        }

        public virtual void SetSelectedTabIndicatorColor (int color)
        {
            selectedTabIndicatorColor = color;
        }
    }
}
