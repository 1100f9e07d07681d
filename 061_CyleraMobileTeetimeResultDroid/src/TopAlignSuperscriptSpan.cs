/*
 * Shrinks the spanned text and raises it so its top lines up with the surrounding text, as used
 * for the cents in marker prices.
 */
using Android.Graphics;
using Android.Text.Style;
using Android.Text;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    /// http://stackoverflow.com/questions/4015385/how-do-i-use-textappearancespan-to-vertically-align-text-to-center
    public class TopAlignSuperscriptSpan : SuperscriptSpan
    {
        protected float fontScale = 1.6f;
        protected float shiftPercentage = 0f;


        public TopAlignSuperscriptSpan()
        {

        }

        public TopAlignSuperscriptSpan(float shiftPercentage)
        {
            // Values outside the open range 0 to 1 are ignored and the shift stays 0.
            if (shiftPercentage > 0 && shiftPercentage < 1)
                this.shiftPercentage = shiftPercentage;
        }

        public override void UpdateDrawState(TextPaint tp)
        {
            var ascent = tp.Ascent();
            tp.TextSize = tp.TextSize / fontScale;

            var newAscent = tp.GetFontMetrics().Ascent;

            // Ascents are negative, so the shift is (ascent - newAscent) times (1 -
            // shiftPercentage): ascent -32, new ascent -20 and 0.25 move the text up by 9 pixels.
            tp.BaselineShift = tp.BaselineShift + (int)(ascent - (ascent * shiftPercentage) - (newAscent - (newAscent * shiftPercentage)));
        }

        public override void UpdateMeasureState(TextPaint tp)
        {
            UpdateDrawState(tp);
        }
    }
}
