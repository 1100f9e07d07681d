// Stands in for the ImageCircle plugin for Xamarin.Forms (not served): an image drawn in a
// circle with a border, and the Android renderer's start call.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
        public Color BorderColor { get; set; }

        public float BorderThickness { get; set; }
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public static class ImageCircleRenderer
    {
        public static void Init()
        {
        }
    }
}
