// Stand-in for Mono.Android's spannable text (SpannableString, StyleSpan, ClickableSpan,
// TextPaint, Paint) and the one-argument Html.FromHtml. A spannable string keeps its text and the
// spans set on ranges of it; nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34,
    }

    /// <summary>A span set on text: what it is and the range it covers.</summary>
    public sealed class SpanRange
    {
        internal SpanRange (Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            What = what;
            Start = start;
            End = end;
            Flags = flags;
        }

        public Java.Lang.Object What { get; private set; }
        public int Start { get; private set; }
        public int End { get; private set; }
        public SpanTypes Flags { get; private set; }
    }

    [Register ("android/text/SpannableString", DoNotGenerateAcw = true)]
    public partial class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        readonly List<SpanRange> spans = new List<SpanRange> ();

        public SpannableString (string source)
        {
            text = source ?? "";
        }

        /// <summary>The text with the spans that it already carries (those of a spannable string).</summary>
        public SpannableString (ICharSequence source) : this (source?.ToString ())
        {
            if (source is SpannableString spanned)
                spans.AddRange (spanned.spans);
        }

        public IList<SpanRange> Spans { get { return spans.AsReadOnly (); } }

        /// <summary>Marks text [start, end) with the span; a range outside the text throws.</summary>
        public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
                throw new IllegalArgumentException ("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            spans.Add (new SpanRange (what, start, end, flags));
        }

        public char CharAt (int index) { return text [index]; }
        public int Length () { return text.Length; }
        public ICharSequence SubSequenceFormatted (int start, int end) { return new SpannableString (text.Substring (start, end - start)); }
        public override string ToString () { return text; }
        public IEnumerator<char> GetEnumerator () { return text.GetEnumerator (); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () { return GetEnumerator (); }
    }

    [Register ("android/text/TextPaint", DoNotGenerateAcw = true)]
    public partial class TextPaint : Paint
    {
        public TextPaint ()
        {
        }

        public int[] DrawableState { get; set; }
    }

    public partial class Html
    {
        /// <summary>The legacy form: as FromHtml with ModeLegacy.</summary>
        public static ISpanned FromHtml (string source)
        {
            return FromHtml (source, FromHtmlOptions.ModeLegacy);
        }
    }
}

namespace Android.Text.Style
{
    [Register ("android/text/style/CharacterStyle", DoNotGenerateAcw = true)]
    public abstract partial class CharacterStyle : Java.Lang.Object
    {
        public abstract void UpdateDrawState (TextPaint tp);
    }

    /// <summary>Bold or italic text: the style is kept in the paint's typeface style.</summary>
    [Register ("android/text/style/StyleSpan", DoNotGenerateAcw = true)]
    public partial class StyleSpan : CharacterStyle
    {
        public StyleSpan (TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; private set; }

        public override void UpdateDrawState (TextPaint ds)
        {
            ds.TypefaceStyle |= Style;
        }
    }

    /// <summary>A tappable range: links are underlined by default.</summary>
    [Register ("android/text/style/ClickableSpan", DoNotGenerateAcw = true)]
    public abstract partial class ClickableSpan : CharacterStyle
    {
        public override void UpdateDrawState (TextPaint ds)
        {
            ds.UnderlineText = true;
        }

        public abstract void OnClick (Android.Views.View widget);
    }
}

namespace Android.Graphics
{
    [Flags]
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    [Register ("android/graphics/Paint", DoNotGenerateAcw = true)]
    public partial class Paint : Java.Lang.Object
    {
        public Paint ()
        {
        }

        public virtual bool UnderlineText { get; set; }

        public TypefaceStyle TypefaceStyle { get; set; }
    }
}
