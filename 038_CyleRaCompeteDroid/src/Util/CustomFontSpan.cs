/*
 * Text span that measures and draws its range with a given typeface and fakes bold or italic on
 * the paint when needed. UpdateDrawState and UpdateMeasureState both call Apply, so the measured
 * width matches what is drawn. When Style is Bold or Italic, that style is faked no matter what
 * the typeface contains. Otherwise only the styles the paint's previous typeface had and the new
 * one lacks are faked.
 */
using System;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace CyleRa.Compete.Droid.Util
{
    internal class CustomFontSpan : MetricAffectingSpan
    {
        public Typeface Typeface { get; set; }
        /// <summary>
        /// The one-argument constructor leaves this at its default of Normal, which sends Apply
        /// into the style-merging branch.
        /// </summary>
        public TypefaceStyle Style { get; set; }
        public CustomFontSpan(Typeface typeface)
        {
            Typeface = typeface ?? throw new ArgumentNullException(nameof(typeface));
        }

        public CustomFontSpan(Typeface typeface, TypefaceStyle style)
        {
            Typeface = typeface ?? throw new ArgumentNullException(nameof(typeface));
            Style = style;
        }

        public override void UpdateDrawState(Android.Text.TextPaint drawState)
        {
            Apply(drawState);
        }

        public override void UpdateMeasureState(Android.Text.TextPaint paint)
        {
            Apply(paint);
        }

        void Apply(Paint paint)
        {
            if (Style == TypefaceStyle.Bold)
            {
                paint.FakeBoldText = true;
                paint.SetTypeface(Typeface);
            }
            else if (Style == TypefaceStyle.Italic)
            {
                // A negative horizontal skew slants the glyphs, imitating italic on a typeface
                // that has no italic form.
                paint.TextSkewX = -0.25f;
                paint.SetTypeface(Typeface);
            }
            else
            {
                // A paint with no typeface counts as having no style.
                var oldStyle = paint.Typeface?.Style ?? 0;
                // Only the styles set on the current paint typeface that the new one lacks are
                // faked, so nothing is added that the new typeface already has.
                var addStyle = oldStyle & ~Typeface.Style;

                // Example: the old typeface is Bold and the new one is Normal, so addStyle is Bold
                // and only fake bold is switched on.
                if (addStyle.HasFlag(TypefaceStyle.Bold))
                {
                    paint.FakeBoldText = true;
                }
                if (addStyle.HasFlag(TypefaceStyle.Italic))
                {
                    paint.TextSkewX = -0.25f;
                }

                paint.SetTypeface(Typeface);
            }
        }
    }
}
