// Stand-in for Mono.Android's window flags and attributes (Android.Views.Window's AddFlags,
// ClearFlags, Attributes) and the activity's requested orientation. Nothing is drawn. Only the
// members that the project's files call.
using System;
using Android.Runtime;

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 0x00000002,
        NotTouchable = 0x00000010,
        KeepScreenOn = 0x00000080,
        Fullscreen = 0x00000400,
        TranslucentStatus = 0x04000000,
        TranslucentNavigation = 0x08000000,
        DrawsSystemBarBackgrounds = unchecked ((int) 0x80000000),
    }

    public enum LayoutInDisplayCutoutMode
    {
        Default = 0,
        ShortEdges = 1,
        Never = 2,
    }

    [Register ("android/view/WindowManager$LayoutParams", DoNotGenerateAcw = true)]
    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams () : base (MatchParent, MatchParent)
        {
        }

        public WindowManagerFlags Flags { get; set; }

        public LayoutInDisplayCutoutMode LayoutInDisplayCutoutMode { get; set; }
    }

    public partial class Window
    {
        WindowManagerLayoutParams attributes;

        public WindowManagerLayoutParams Attributes { get { return attributes ?? (attributes = new WindowManagerLayoutParams ()); } set { attributes = value; } }

        public virtual void AddFlags (WindowManagerFlags flags) { Attributes.Flags |= flags; }

        public virtual void ClearFlags (WindowManagerFlags flags) { Attributes.Flags &= ~flags; }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        public virtual Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
    }
}
