// Stand-in for the Android framework and AndroidX members that the Compete app's competition,
// invitation and rate-the-app screens call and that the other stand-ins do not hold: a recycler
// view scrolled to a row, a text view's line limit, text appended with a span, an image tinted
// with a blend mode, and a view measured (the stand-in lays nothing out, so measuring keeps no
// size). Views keep their state; nothing is drawn. Only the members that the project's files call.
using Android.Graphics;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public virtual void ScrollToPosition (int position)
        {
            (GetLayoutManager () as LinearLayoutManager)?.ScrollToPositionWithOffset (position, 0);
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual int MaxLines { get; private set; } = int.MaxValue;

        public virtual void SetMaxLines (int maxLines)
        {
            MaxLines = maxLines;
        }
    }

    public partial class ImageView
    {
        public void SetColorFilter (Color color, PorterDuff.Mode mode)
        {
            ColorFilterColor = color;
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        public void Measure (int widthMeasureSpec, int heightMeasureSpec)
        {
        }
    }
}

namespace Android.Text
{
    public partial class SpannableStringBuilder
    {
        /// <summary>Appends the text and marks it with the span.</summary>
        public SpannableStringBuilder Append (string text, Java.Lang.Object what, SpanTypes flags)
        {
            var start = this.text.Length;
            this.text.Append (text ?? "");
            SetSpan (what, start, this.text.Length, flags);
            return this;
        }
    }
}
