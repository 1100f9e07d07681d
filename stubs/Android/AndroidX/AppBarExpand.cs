// Stand-in for Google Material's AppBarLayout.setExpanded and AndroidX NestedScrollView's nested
// scrolling flag, for the course app's personal profile screen (043), which collapses its bar and
// stops the content from expanding it again.
namespace Google.Android.Material.AppBar
{
    public partial class AppBarLayout
    {
        /// <summary>Expands the bar (offset 0) or collapses it by its whole scroll range.</summary>
        public void SetExpanded (bool expanded)
        {
            SetVerticalOffset (expanded ? 0 : -TotalScrollRange);
        }
    }
}

namespace AndroidX.Core.Widget
{
    public partial class NestedScrollView
    {
        public virtual bool NestedScrollingEnabled { get; set; } = true;
    }
}
