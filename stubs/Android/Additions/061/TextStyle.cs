// Stands in for Mono.Android's Android.Text span types (Android.Text.Style spans, TextPaint,
// SpannableStringBuilder, Paint text size): text keeps its spans; drawing state is kept on the paint.
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;

namespace Android.Text
{
    public partial class TextPaint
    {
        public virtual int BaselineShift { get; set; }
    }

    [Register ("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public partial class SpannableStringBuilder : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly System.Text.StringBuilder text;
        readonly List<(Java.Lang.Object span, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)> ();

        public SpannableStringBuilder () : this (string.Empty) { }

        public SpannableStringBuilder (string text)
        {
            this.text = new System.Text.StringBuilder (text ?? string.Empty);
        }

        public int Length () => text.Length;

        public virtual void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            spans.Add ((what, start, end, flags));
        }

        public IList<Java.Lang.Object> GetSpans () => spans.ConvertAll (s => s.span);

        public virtual SpannableStringBuilder Append (string value)
        {
            text.Append (value);
            return this;
        }

        public char CharAt (int index) => text[index];

        public Java.Lang.ICharSequence SubSequenceFormatted (int start, int end) => new SpannableStringBuilder (text.ToString (start, end - start));

        public IEnumerator<char> GetEnumerator () => text.ToString ().GetEnumerator ();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => GetEnumerator ();

        public override string ToString () => text.ToString ();
    }
}

namespace Android.Graphics
{
    public partial class Paint
    {
        public virtual float TextSize { get; set; } = 14f;

        public virtual float Ascent () => -TextSize * 0.8f;
    }
}

namespace Android.Text.Style
{
    [Register ("android/text/style/MetricAffectingSpan", DoNotGenerateAcw = true)]
    public abstract partial class MetricAffectingSpan : CharacterStyle
    {
        public abstract void UpdateMeasureState (TextPaint textPaint);
    }

    [Register ("android/text/style/SuperscriptSpan", DoNotGenerateAcw = true)]
    public partial class SuperscriptSpan : MetricAffectingSpan
    {
        public SuperscriptSpan () { }

        public override void UpdateDrawState (TextPaint tp)
        {
            tp.BaselineShift += (int) (tp.Ascent () / 2);
        }

        public override void UpdateMeasureState (TextPaint tp)
        {
            tp.BaselineShift += (int) (tp.Ascent () / 2);
        }
    }

}
