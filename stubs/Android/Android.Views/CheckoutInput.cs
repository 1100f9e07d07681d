// Stand-in for the Mono.Android members that the checkout screens (034) use for text input and
// pickers: a field's input type and editor-action listener, the segmented control's tint, a
// drawable's current state, the dialog builder's resource-id buttons, the window manager's
// display size and a parent's child focus. Only the members the project's files call.
using System;
using Android.Runtime;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 0x00000001,
        ClassNumber = 0x00000002,
        ClassPhone = 0x00000003,
        TextVariationEmailAddress = 0x00000020,
        TextVariationPersonName = 0x00000060,
        TextVariationPostalAddress = 0x00000070,
        TextFlagCapCharacters = 0x00001000,
        TextFlagCapWords = 0x00002000,
        TextFlagNoSuggestions = 0x00080000,
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        /// <summary>The kind of text the keyboard offers for this field.</summary>
        public virtual Android.Text.InputTypes InputType { get; set; } = Android.Text.InputTypes.ClassText;

        /// <summary>The listener answers each press of the keyboard's action key in this field.</summary>
        public virtual void SetOnEditorActionListener (IOnEditorActionListener listener)
        {
            EditorAction += (sender, e) => e.Handled = listener != null && listener.OnEditorAction (this, e.ActionId, null);
        }

        [Register ("android/widget/TextView$OnEditorActionListener", "", "Android.Widget.TextView/IOnEditorActionListenerInvoker")]
        public partial interface IOnEditorActionListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnEditorAction (TextView v, Android.Views.InputMethods.ImeAction actionId, Android.Views.KeyEvent e);
        }
    }

}

namespace CyleRa.Droid.Views
{
    public partial class SegmentedGroup
    {
        /// <summary>The colour of the selected segment and the borders.</summary>
        public int TintColor { get; private set; }

        public virtual void SetTintColor (int tintColor) => TintColor = tintColor;
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        /// <summary>The drawable shown for the current state; a plain drawable is its own.</summary>
        public virtual Drawable Current => this;
    }
}

namespace Android.App
{
    public partial class AlertDialog
    {
        public partial class Builder
        {
            /// <summary>The framework's button texts that the project names by id.</summary>
            static readonly System.Collections.Generic.Dictionary<int, string> frameworkTexts = new System.Collections.Generic.Dictionary<int, string> {
                { Android.Resource.String.Cancel, "Cancel" },
            };

            public virtual Builder SetNegativeButton (int textId, Android.Content.IDialogInterfaceOnClickListener listener)
                => SetNegativeButton (frameworkTexts.TryGetValue (textId, out var text) ? text : string.Empty, listener);
        }
    }
}

namespace Android.Views
{
    public partial interface IViewParent
    {
        /// <summary>A child of this parent wants focus; the stand-in draws nothing, so nothing moves.</summary>
        void RequestChildFocus (View child, View focused) { }
    }

    [Register ("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
    public partial interface IWindowManager : IJavaObject, Java.Interop.IJavaPeerable
    {
        Display DefaultDisplay { get; }
    }

    [Register ("android/view/KeyEvent", DoNotGenerateAcw = true)]
    public partial class KeyEvent : Java.Lang.Object
    {
    }

    [Register ("android/view/Display", DoNotGenerateAcw = true)]
    public partial class Display : Java.Lang.Object
    {
        /// <summary>The screen's full size in pixels.</summary>
        public virtual void GetRealSize (Android.Graphics.Point outSize)
        {
            var metrics = Android.Content.Res.Resources.System?.DisplayMetrics;
            outSize.X = metrics?.WidthPixels ?? 0;
            outSize.Y = metrics?.HeightPixels ?? 0;
        }
    }
}
