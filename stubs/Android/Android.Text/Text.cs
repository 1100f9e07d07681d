// Stand-in for Mono.Android's Android.Text types that the project names: ITextWatcher, IEditable,
// INoCopySpan. Only the members that the project's files call.
using System;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Register ("android/text/NoCopySpan", "", "Android.Text.INoCopySpanInvoker")]
    public partial interface INoCopySpan : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    [Register ("android/text/TextWatcher", "", "Android.Text.ITextWatcherInvoker")]
    public partial interface ITextWatcher : INoCopySpan
    {
        void AfterTextChanged (IEditable s);
        void BeforeTextChanged (ICharSequence s, int start, int count, int after);
        void OnTextChanged (ICharSequence s, int start, int before, int count);
    }

    [Register ("android/text/Editable", "", "Android.Text.IEditableInvoker")]
    public partial interface IEditable : ICharSequence
    {
    }
}

namespace Android.Text
{
    [Register ("android/text/Spanned", "", "Android.Text.ISpannedInvoker")]
    public partial interface ISpanned : ICharSequence
    {
    }

    [Flags]
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        SeparatorLineBreakParagraph = 1,
        SeparatorLineBreakHeading = 2,
        SeparatorLineBreakListItem = 4,
        SeparatorLineBreakList = 8,
        SeparatorLineBreakDiv = 16,
        SeparatorLineBreakBlockquote = 32,
        ModeCompact = 63,
    }

    /// <summary>
    /// Turns HTML into text: tags are dropped, entities decoded, line breaks and block ends become
    /// new lines (one in compact mode, two in legacy mode). The styles are not kept.
    /// </summary>
    [Register ("android/text/Html", DoNotGenerateAcw = true)]
    public partial class Html : Java.Lang.Object
    {
        static readonly System.Text.RegularExpressions.Regex lineBreak = new System.Text.RegularExpressions.Regex (@"<br\s*/?>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static readonly System.Text.RegularExpressions.Regex blockEnd = new System.Text.RegularExpressions.Regex (@"</(p|div|h[1-6]|li|ul|ol|blockquote)\s*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        static readonly System.Text.RegularExpressions.Regex tag = new System.Text.RegularExpressions.Regex (@"<[^>]*>");
        static readonly System.Text.RegularExpressions.Regex space = new System.Text.RegularExpressions.Regex (@"[ \t\r\n]+");

        public static ISpanned FromHtml (string source, FromHtmlOptions flags)
        {
            var text = space.Replace (source ?? "", " ");
            text = lineBreak.Replace (text, "\n");
            text = blockEnd.Replace (text, flags == FromHtmlOptions.ModeLegacy ? "\n\n" : "\n");
            text = tag.Replace (text, "");
            text = System.Net.WebUtility.HtmlDecode (text);
            return new SpannedString (text.Trim ('\n', ' '));
        }
    }

    [Register ("android/text/SpannedString", DoNotGenerateAcw = true)]
    public sealed partial class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string text;

        public SpannedString (string text)
        {
            this.text = text ?? "";
        }

        public char CharAt (int index) { return text [index]; }
        public int Length () { return text.Length; }
        public ICharSequence SubSequenceFormatted (int start, int end) { return new SpannedString (text.Substring (start, end - start)); }
        public override string ToString () { return text; }
        public System.Collections.Generic.IEnumerator<char> GetEnumerator () { return text.GetEnumerator (); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () { return GetEnumerator (); }
    }
}

namespace Android.Text.Method
{
    [Register ("android/text/method/MovementMethod", "", "Android.Text.Method.IMovementMethodInvoker")]
    public partial interface IMovementMethod : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    [Register ("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
    public partial class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }

    /// <summary>Scrolls the text and lets its links be tapped.</summary>
    [Register ("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public partial class LinkMovementMethod : ScrollingMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod ();
    }
}
