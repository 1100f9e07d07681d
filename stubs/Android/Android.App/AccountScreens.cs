// Stand-in for the Android app pieces that the account screens use and that the other parts'
// stand-ins do not hold: an alert dialog's buttons (the code may put its own click handlers on them),
// the window's soft input mode, the framework's slide animation ids, and fragment commits that
// finish at once. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustResize = 16,
        AdjustPan = 32
    }

    public partial class Window
    {
        public SoftInput SoftInputMode { get; private set; }

        public virtual void SetSoftInputMode (SoftInput mode)
        {
            SoftInputMode = mode;
        }
    }
}

namespace Android.App
{
    public partial class AlertDialog
    {
        readonly Android.Widget.Button[] buttons = new Android.Widget.Button [3];

        /// <summary>The dialog's button (DialogButtonType; on screen as button1-3), null when the dialog has none.</summary>
        public Android.Widget.Button GetButton (int whichButton)
        {
            var which = (DialogButtonType) whichButton;
            if (GetButtonText (which) == null)
                return null;
            var index = -1 - whichButton;
            if (buttons [index] == null) {
                buttons [index] = new Android.Widget.Button (Context) { Id = Android.Resource.Id.Button1 + index, Text = GetButtonText (which) };
                buttons [index].SetOnClickListener (new ButtonListener (() => PerformButtonClick (which)));
            }
            return buttons [index];
        }

        /// <summary>The dialog's own listener on a button, which a Click handler that the app adds replaces (the dialog then stays open).</summary>
        sealed class ButtonListener : Java.Lang.Object, Android.Views.View.IOnClickListener
        {
            readonly Action click;

            public ButtonListener (Action click) => this.click = click;

            public void OnClick (Android.Views.View v) => click ();
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Animation
        {
            public const int SlideInLeft = 0x010a0002;
            public const int SlideOutRight = 0x010a0003;
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class FragmentTransaction
    {
        public virtual void CommitNowAllowingStateLoss ()
        {
            CommitNow ();
        }
    }
}
