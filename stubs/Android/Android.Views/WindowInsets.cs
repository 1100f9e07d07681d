// Stand-in for Mono.Android's window insets that Compete's edge-to-edge screens (038) use: a view's
// insets listener and the insets of the system bars. The host's window has no system bars, so the
// insets it hands out are zero. Only the members the project's files call.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    public sealed partial class Insets : Java.Lang.Object
    {
        public static readonly Insets None = new Insets (0, 0, 0, 0);

        Insets (int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace Android.Views
{
    public sealed partial class WindowInsets : Java.Lang.Object
    {
        /// <summary>The insets of a window without system bars.</summary>
        public static readonly WindowInsets Consumed = new WindowInsets ();

        public Android.Graphics.Insets GetInsets (int typeMask) => Android.Graphics.Insets.None;

        public static partial class Type
        {
            public static int StatusBars () => 1;
            public static int NavigationBars () => 2;
            public static int SystemBars () => StatusBars () | NavigationBars ();
        }
    }

    public partial class View
    {
        IOnApplyWindowInsetsListener applyWindowInsetsListener;

        /// <summary>The listener gets the window's insets at once, as the window attaches the view.</summary>
        public virtual void SetOnApplyWindowInsetsListener (IOnApplyWindowInsetsListener listener)
        {
            applyWindowInsetsListener = listener;
            listener?.OnApplyWindowInsets (this, WindowInsets.Consumed);
        }

        public partial interface IOnApplyWindowInsetsListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            WindowInsets OnApplyWindowInsets (View v, WindowInsets insets);
        }
    }
}
