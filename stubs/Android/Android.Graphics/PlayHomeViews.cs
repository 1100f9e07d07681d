// Stand-in for Mono.Android's Color.Blue, ImageView.SetMaxHeight, Typeface.CreateFromAsset and
// TextView.Paint (state kept as set; nothing is measured or drawn). Only the members Compete's play home
// and round setup screens (038) call.
namespace Android.Graphics
{
    public partial struct Color
    {
        public static Color Blue { get { return new Color (unchecked ((int) 0xFF0000FF)); } }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        public int MaxHeight { get; private set; } = int.MaxValue;

        public virtual void SetMaxHeight (int maxHeight) => MaxHeight = maxHeight;
    }
}

namespace Android.Graphics
{
    public partial class Typeface
    {
        /// <summary>No font files are read here: the typeface is a plain one.</summary>
        public static Typeface CreateFromAsset (Android.Content.Res.AssetManager mgr, string path) => new Typeface ();
    }

    public partial class Paint
    {
        public virtual bool StrikeThruText { get; set; }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        Android.Text.TextPaint paint;

        /// <summary>The view's own paint, kept with the view.</summary>
        public Android.Text.TextPaint Paint => paint ??= new Android.Text.TextPaint ();
    }
}
