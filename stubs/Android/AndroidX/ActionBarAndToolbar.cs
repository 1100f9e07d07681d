// Stands in for more of Mono.Android and AndroidX for the course app's commerce screens (043):
// the AppCompat action bar's show/hide, background, display options and custom view (with its
// layout params), the toolbar's slots and navigation icon, a fragment starting an activity for a
// result, an activity's title, a holder's layout and binding positions, the list's scroll
// states, the snap helper, a few text view settings (caps, heights, lines, ellipsis), focus, int
// arrays in bundles and intents, and a drawable looked up with a theme. Views keep their state;
// nothing is drawn or measured. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        public virtual string Title { get; set; }
    }

    [Flags]
    public enum ActionBarDisplayOptions
    {
        UseLogo = 1,
        ShowHome = 2,
        HomeAsUp = 4,
        ShowTitle = 8,
        ShowCustom = 16
    }
}

namespace AndroidX.AppCompat.App
{
    public partial class ActionBar
    {
        public bool IsShowing { get; private set; } = true;

        public virtual void Hide () => IsShowing = false;

        public virtual void Show () => IsShowing = true;

        public Drawable BackgroundDrawable { get; private set; }

        public virtual void SetBackgroundDrawable (Drawable d) => BackgroundDrawable = d;

        public bool DisplayShowTitleEnabled { get; private set; } = true;

        public virtual void SetDisplayShowTitleEnabled (bool showTitle) => DisplayShowTitleEnabled = showTitle;

        public virtual int DisplayOptions { get; set; }

        public virtual View CustomView { get; private set; }

        public virtual void SetCustomView (View view, LayoutParams layoutParams)
        {
            if (layoutParams != null)
                view.LayoutParameters = layoutParams;
            CustomView = view;
        }

        public partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }

            public int Gravity { get; set; }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class Toolbar
    {
        public Toolbar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public virtual void SetNavigationIcon (int resId) => NavigationIconResId = resId;

        public new partial class LayoutParams : AndroidX.AppCompat.App.ActionBar.LayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }
        }
    }
}

namespace Android.Views
{
    public partial class ViewGroup
    {
        public partial class MarginLayoutParams
        {
            public virtual int MarginEnd { get; set; }
        }
    }

    public partial class View
    {
        /// <summary>True while the view holds the focus of its activity.</summary>
        public virtual bool HasFocus => (Context as Android.App.Activity)?.CurrentFocus == this;

        /// <summary>Gives up the focus; the view hears it lost.</summary>
        public virtual void ClearFocus ()
        {
            if (!HasFocus)
                return;
            ((Android.App.Activity) Context).CurrentFocus = null;
            DispatchFocusChange (false);
        }
    }
}

namespace Android.Text
{
    public static partial class TextUtils
    {
        public enum TruncateAt
        {
            Start = 0,
            Middle = 1,
            End = 2,
            Marquee = 3
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public bool AllCaps { get; private set; }

        public virtual void SetAllCaps (bool allCaps) => AllCaps = allCaps;

        public int MinHeight { get; private set; }

        public virtual void SetMinHeight (int minPixels) => MinHeight = minPixels;

        public int Height { get; private set; }

        public virtual void SetHeight (int pixels) => Height = pixels;

        public virtual Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
    }

    public partial class RelativeLayout
    {
        public RelativeLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }
    }
}

namespace Android.OS
{
    public sealed partial class Bundle
    {
        public void PutIntArray (string key, int[] value) { values [key] = value; }
        public int[] GetIntArray (string key) { return Get<int[]> (key, null); }
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public virtual Intent PutExtra (string name, int[] value) { Put ().PutIntArray (name, value); return this; }
        public virtual int[] GetIntArrayExtra (string name) { return Extras?.GetIntArray (name); }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>The host theme changes no drawable, so this is the plain lookup.</summary>
        public virtual Drawable GetDrawable (int id, Theme theme) => GetDrawable (id);
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>Hands the intent to the host activity; the result comes back to this fragment.</summary>
        public virtual void StartActivityForResult (Intent intent, int requestCode)
        {
            if (Activity != null)
                Activity.ResultFragments [requestCode] = this;
            Activity?.StartActivityForResult (intent, requestCode);
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        public abstract partial class ViewHolder
        {
            public int LayoutPosition => AdapterPosition;

            public int BindingAdapterPosition => AdapterPosition;
        }
    }

    /// <summary>Makes a list settle on one item per swipe; the stand-in does not scroll, so it only keeps its list.</summary>
    [Android.Runtime.Register ("androidx/recyclerview/widget/LinearSnapHelper", DoNotGenerateAcw = true)]
    public partial class LinearSnapHelper : Java.Lang.Object
    {
        public RecyclerView RecyclerView { get; private set; }

        public virtual void AttachToRecyclerView (RecyclerView recyclerView) => RecyclerView = recyclerView;
    }
}
