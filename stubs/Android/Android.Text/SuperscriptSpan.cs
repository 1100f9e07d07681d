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
