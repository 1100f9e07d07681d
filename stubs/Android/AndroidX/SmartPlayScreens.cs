// Stand-in for the Mono.Android and support-library members that the SmartPlay screens (073) use:
// the phone-call intent, the call permission, a scroll
// view's full scroll, list orientation and animators under their support names, a text size
// span, text colour as an int and the segmented control's tints. Only the members the project's
// files call.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Content
{
    public partial class Intent
    {
        public const string ActionCall = "android.intent.action.CALL";

        public virtual Intent SetData (Android.Net.Uri data)
        {
            Data = data;
            return this;
        }
    }
}

namespace Android
{
    public static partial class Manifest
    {
        public static partial class Permission
        {
            public const string CallPhone = "android.permission.CALL_PHONE";
        }
    }
}

namespace Android.Views
{
    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public partial class View
    {
        /// <summary>The listener is asked first about each touch the host hands this view.</summary>
        public virtual void SetOnTouchListener (IOnTouchListener listener)
        {
            Touch += (sender, e) => e.Handled = listener != null && listener.OnTouch (this, e.Event);
        }
    }
}

namespace AndroidX.Core.Widget
{
    public partial class NestedScrollView
    {
        /// <summary>The direction of the last full scroll (Down to the bottom, Up to the top).</summary>
        public Android.Views.FocusSearchDirection? FullScrollDirection { get; private set; }

        public virtual bool FullScroll (Android.Views.FocusSearchDirection direction)
        {
            FullScrollDirection = direction;
            return true;
        }
    }
}

namespace Android.Support.V7.Widget
{
    public partial class LinearLayoutManager
    {
        public LinearLayoutManager (Context context, int orientation, bool reverseLayout) : base (context, orientation, reverseLayout)
        {
        }
    }

    [Register ("android/support/v7/widget/DefaultItemAnimator", DoNotGenerateAcw = true)]
    public partial class DefaultItemAnimator : AndroidX.RecyclerView.Widget.DefaultItemAnimator
    {
    }
}

namespace Android.Text.Style
{
    /// <summary>A text size in pixels, or in density-independent pixels when dip is true.</summary>
    [Register ("android/text/style/AbsoluteSizeSpan", DoNotGenerateAcw = true)]
    public partial class AbsoluteSizeSpan : Java.Lang.Object
    {
        public AbsoluteSizeSpan (int size) : this (size, false)
        {
        }

        public AbsoluteSizeSpan (int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }

        public bool Dip { get; }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual void SetTextColor (int color) => SetTextColor (new Android.Graphics.Color (color));
    }
}

namespace CyleRa.Droid.Views
{
    public partial class SegmentedGroup
    {
        /// <summary>The text colour of the selected segment.</summary>
        public int CheckedTextColor { get; private set; }

        public int UnCheckedTintColor { get; private set; }

        public int UnCheckedTextColor { get; private set; }

        public virtual void SetTintColor (int tintColor, int checkedTextColor)
        {
            SetTintColor (tintColor);
            CheckedTextColor = checkedTextColor;
        }

        public virtual void SetUnCheckedTintColor (int unCheckedTintColor, int unCheckedTextColor)
        {
            UnCheckedTintColor = unCheckedTintColor;
            UnCheckedTextColor = unCheckedTextColor;
        }
    }
}
