// Stand-in for more of Mono.Android that Compete's course-play screens (038) use: the text field's
// a text view's fixed line count, the root of a view's
// tree and the window's visible frame (the host window has no keyboard or system bars, so the frame
// is the whole root view), the number picker's displayed values, the dark grey colour, a gradient
// drawable made from an orientation and colours, and Xamarin.Essentials' Android colour conversions
// (ToPlatformColor, ToSystemColor). Views keep what they are given; nothing is drawn. Only the
// members that the project's files call.
using System;

namespace Android.Widget
{
    public partial class TextView
    {
        public int Lines { get; private set; }

        public virtual void SetLines (int lines) => Lines = lines;
    }

    public partial class NumberPicker
    {
        public string[] DisplayedValues { get; private set; }

        public virtual void SetDisplayedValues (string[] displayedValues) => DisplayedValues = displayedValues;
    }
}

namespace Android.Views
{
    public partial class View
    {
        /// <summary>The topmost view of the tree this view is in (itself when it has no parent view).</summary>
        public View RootView {
            get {
                var view = this;
                while (view.Parent is View parent)
                    view = parent;
                return view;
            }
        }

        /// <summary>The part of the window not covered by system bars or a keyboard: here the whole root view.</summary>
        public void GetWindowVisibleDisplayFrame (Android.Graphics.Rect outRect)
        {
            var root = RootView;
            outRect.Left = 0;
            outRect.Top = 0;
            outRect.Right = root.Width;
            outRect.Bottom = root.Height;
        }
    }
}

namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color DarkGray { get { return new Color (unchecked ((int) 0xFFA9A9A9)); } }
    }
}

namespace Android.Graphics.Drawables
{
    public partial class GradientDrawable
    {
        /// <summary>A gradient through the colours, laid along the orientation.</summary>
        public GradientDrawable (Orientation orientation, int[] colors)
        {
            GradientOrientation = orientation;
            Colors = colors;
        }

        public Orientation GradientOrientation { get; private set; }

        public int[] Colors { get; private set; }

        public enum Orientation
        {
            TopBottom = 0,
            TrBl = 1,
            RightLeft = 2,
            BrTl = 3,
            BottomTop = 4,
            BlTr = 5,
            LeftRight = 6,
            TlBr = 7
        }
    }
}

namespace Xamarin.Essentials
{
    public static partial class ColorExtensions
    {
        public static Android.Graphics.Color ToPlatformColor (this System.Drawing.Color color) =>
            new Android.Graphics.Color (color.R, color.G, color.B, color.A);

        public static System.Drawing.Color ToSystemColor (this Android.Graphics.Color color) =>
            System.Drawing.Color.FromArgb (color.A, color.R, color.G, color.B);
    }
}
