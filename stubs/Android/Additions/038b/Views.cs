// Stand-in for Mono.Android's Color.Blue and ImageView.SetMaxHeight (kept as set; nothing is
// measured). Only the members Compete's play home and round setup screens (038) call.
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
