// Stands in for more of Mono.Android and the AndroidX/Material widget libraries for the course
// app's commerce screens (043): the spinner progress dialog, hiding a dialog and setting an alert's
// message, the framework grid layout, Material's card view with its stroke, and the tab bar's
// selection listener (told of the tab left and the tab chosen when a tab is selected), the floating
// button's size (and its support-library name), and a recycler adapter's attach and detach
// hooks.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.App
{
    public partial class Dialog
    {
        /// <summary>Takes the dialog off the screen without dismissing it; Show brings it back.</summary>
        public virtual void Hide ()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            ActivityThread.Dismissed (this);
        }
    }

    public partial class AlertDialog
    {
        public virtual void SetMessage (string message)
        {
            Message = message;
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1
    }

    [Register ("android/app/ProgressDialog", DoNotGenerateAcw = true)]
    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog (Context context) : base (context)
        {
        }

        public ProgressDialogStyle ProgressStyle { get; private set; }

        public virtual void SetProgressStyle (ProgressDialogStyle style)
        {
            ProgressStyle = style;
        }
    }
}

namespace Android.Widget
{
    [Register ("android/widget/GridLayout", DoNotGenerateAcw = true)]
    public partial class GridLayout : ViewGroup
    {
        public GridLayout (Context context) : base (context)
        {
        }

        public GridLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }
}

namespace Google.Android.Material.Card
{
    [Register ("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
    public partial class MaterialCardView : AndroidX.CardView.Widget.CardView
    {
        public MaterialCardView (Context context) : base (context)
        {
        }

        public MaterialCardView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public virtual int StrokeColor { get; set; }

        public virtual int StrokeWidth { get; set; }
    }
}

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout
    {
        public partial interface IOnTabSelectedListener : IJavaObject, IJavaPeerable
        {
            void OnTabReselected (Tab tab);
            void OnTabSelected (Tab tab);
            void OnTabUnselected (Tab tab);
        }

        /// <summary>The listener hears each selection: the tab left (if any), then the tab chosen.</summary>
        public virtual void AddOnTabSelectedListener (IOnTabSelectedListener listener)
        {
            var previous = GetTabAt (SelectedTabPosition);
            TabSelected += (sender, e) => {
                if (previous != null)
                    listener.OnTabUnselected (previous);
                previous = e.Tab;
                listener.OnTabSelected (e.Tab);
            };
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    public partial class FloatingActionButton
    {
        public const int SizeNormal = 0;
        public const int SizeMini = 1;

        public virtual int Size { get; set; }
    }
}

namespace Android.Support.Design.Widget
{
    [Register ("android/support/design/widget/FloatingActionButton", DoNotGenerateAcw = true)]
    public partial class FloatingActionButton : Google.Android.Material.FloatingActionButton.FloatingActionButton
    {
        public FloatingActionButton (Context context) : base (context)
        {
        }

        public FloatingActionButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public partial class Adapter
        {
            public virtual void OnAttachedToRecyclerView (RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView (RecyclerView recyclerView)
            {
            }
        }
    }
}
