// Stands in for Mono.Android's EditText.EditableText and SetSelection, Drawable.SetAlpha,
// AppCompat ActionBar.SetDisplayShowHomeEnabled and the framework id android.R.id.text1: the text
// field hands out its current text as an editable and keeps the cursor position; the drawable keeps
// its alpha; the bar keeps the flag.
using System.Collections.Generic;
using Android.Runtime;
using Java.Lang;

namespace Android.Widget
{
    public partial class EditText
    {
        public virtual Android.Text.IEditable EditableText => new EditableString (Text);

        public int SelectionStart { get; private set; }

        public virtual void SetSelection (int index) => SelectionStart = index;

        sealed class EditableString : Java.Lang.Object, Android.Text.IEditable
        {
            readonly string text;

            public EditableString (string text)
            {
                this.text = text ?? "";
            }

            public char CharAt (int index) { return text [index]; }
            public int Length () { return text.Length; }
            public ICharSequence SubSequenceFormatted (int start, int end) { return new EditableString (text.Substring (start, end - start)); }
            public override string ToString () { return text; }
            public IEnumerator<char> GetEnumerator () { return text.GetEnumerator (); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () { return GetEnumerator (); }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        public int Alpha { get; set; } = 255;

        public virtual void SetAlpha (int alpha) => Alpha = alpha;
    }
}

namespace AndroidX.AppCompat.App
{
    public partial class ActionBar
    {
        public bool DisplayShowHomeEnabled { get; private set; }

        public virtual void SetDisplayShowHomeEnabled (bool showHome) => DisplayShowHomeEnabled = showHome;
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Id
        {
            public const int Text1 = 0x01020014;
        }
    }
}
