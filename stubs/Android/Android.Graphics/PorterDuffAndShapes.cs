// Stand-in for Mono.Android's Android.Graphics PorterDuff modes and drawable shapes. Only the
// members that the project's files call.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Register ("android/graphics/PorterDuff", DoNotGenerateAcw = true)]
    public partial class PorterDuff : Java.Lang.Object
    {
        [Register ("android/graphics/PorterDuff$Mode", DoNotGenerateAcw = true)]
        public sealed partial class Mode : Java.Lang.Enum
        {
            readonly string name;

            Mode (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                this.name = name;
            }

            public override string Name () { return name; }

            public static Mode SrcIn { get; } = new Mode ("SRC_IN");
            public static Mode SrcAtop { get; } = new Mode ("SRC_ATOP");
            public static Mode Multiply { get; } = new Mode ("MULTIPLY");
        }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    [Register ("android/graphics/drawable/shapes/Shape", DoNotGenerateAcw = true)]
    public abstract partial class Shape : Java.Lang.Object
    {
    }
}
