// Stand-in for the Android tooltip library (it.sephiroth.android.library.tooltip) behind 096: a
// tooltip keeps its anchor, text and shown state; nothing is drawn.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace IT.Sephiroth.Android.Library.Tooltip
{
    [Register ("it/sephiroth/android/library/tooltip/Tooltip", DoNotGenerateAcw = true)]
    public sealed partial class Tooltip : Java.Lang.Object
    {
        public static ITooltipView Make (Context context, Builder builder)
        {
            return new TooltipView (builder);
        }

        [Register ("it/sephiroth/android/library/tooltip/Tooltip$TooltipView", "", "IT.Sephiroth.Android.Library.Tooltip.Tooltip/ITooltipViewInvoker")]
        public partial interface ITooltipView : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool IsShown { get; }
            void Show ();
            void Hide ();
            void Remove ();
            void SetText (ICharSequence text);
            void SetText (int resId);
        }

        sealed class TooltipView : Java.Lang.Object, ITooltipView
        {
            readonly Builder builder;

            public TooltipView (Builder builder)
            {
                this.builder = builder;
            }

            public bool IsShown { get; private set; }
            public void Show () { IsShown = true; }
            public void Hide () { IsShown = false; }
            public void Remove () { IsShown = false; }
            public void SetText (ICharSequence text) { builder.Text (text == null ? null : text.ToString ()); }
            public void SetText (int resId) { }
        }

        [Register ("it/sephiroth/android/library/tooltip/Tooltip$Gravity", DoNotGenerateAcw = true)]
        public sealed partial class Gravity : Java.Lang.Enum
        {
            Gravity (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                this.name = name;
            }

            readonly string name;

            public override string Name () { return name; }

            public static Gravity Left { get; } = new Gravity ("LEFT");
            public static Gravity Right { get; } = new Gravity ("RIGHT");
            public static Gravity Top { get; } = new Gravity ("TOP");
            public static Gravity Bottom { get; } = new Gravity ("BOTTOM");
            public static Gravity Center { get; } = new Gravity ("CENTER");
        }

        [Register ("it/sephiroth/android/library/tooltip/Tooltip$ClosePolicy", DoNotGenerateAcw = true)]
        public sealed partial class ClosePolicy : Java.Lang.Object
        {
            ClosePolicy (bool inside, bool outside, bool consume)
            {
                Inside = inside;
                Outside = outside;
                Consume = consume;
            }

            public bool Inside { get; private set; }
            public bool Outside { get; private set; }
            public bool Consume { get; private set; }

            public static ClosePolicy TouchAnywhereNoConsume { get; } = new ClosePolicy (true, true, false);
            public static ClosePolicy TouchAnywhereConsume { get; } = new ClosePolicy (true, true, true);
        }

        [Register ("it/sephiroth/android/library/tooltip/Tooltip$Builder", DoNotGenerateAcw = true)]
        public sealed partial class Builder : Java.Lang.Object
        {
            public Builder (int id)
            {
                Id = id;
            }

            public int Id { get; private set; }
            public View AnchorView { get; private set; }
            public Gravity AnchorGravity { get; private set; }
            public string TextValue { get; private set; }

            public Builder Anchor (View view, Gravity gravity) { AnchorView = view; AnchorGravity = gravity; return this; }
            public Builder ClosePolicy (ClosePolicy policy, long milliseconds) { return this; }
            public Builder Text (string text) { TextValue = text; return this; }
            public Builder FadeDuration (long milliseconds) { return this; }
            public Builder FitToScreen (bool value) { return this; }
            public Builder WithArrow (bool value) { return this; }
            public Builder ShowDelay (long milliseconds) { return this; }
            public Builder Build () { return this; }
        }
    }
}
