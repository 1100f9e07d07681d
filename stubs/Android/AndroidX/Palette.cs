// Stands in for AndroidX.Palette (Xamarin.AndroidX.Palette): generation runs on the main looper and
// calls the listener back. The stand-in's bitmaps carry no decoded pixels, so no swatch is found.
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Palette.Graphics
{
    [Register ("androidx/palette/graphics/Palette", DoNotGenerateAcw = true)]
    public sealed partial class Palette : Java.Lang.Object
    {
        Palette () { }

        public Swatch DominantSwatch { get; private set; }

        public static Builder From (Bitmap bitmap) => new Builder (bitmap);

        [Register ("androidx/palette/graphics/Palette$Builder", DoNotGenerateAcw = true)]
        public sealed partial class Builder : Java.Lang.Object
        {
            internal Builder (Bitmap bitmap) { Bitmap = bitmap; }

            internal Bitmap Bitmap { get; }

            public Palette Generate () => new Palette ();

            public void Generate (IPaletteAsyncListener listener)
            {
                var palette = Generate ();
                new Handler (Looper.MainLooper).Post (() => listener.OnGenerated (palette));
            }
        }

        [Register ("androidx/palette/graphics/Palette$Swatch", DoNotGenerateAcw = true)]
        public sealed partial class Swatch : Java.Lang.Object
        {
            public Swatch (int rgb, int population) { Rgb = rgb; Population = population; }
            public int Rgb { get; }
            public int Population { get; }
        }

        public partial interface IPaletteAsyncListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnGenerated (Palette palette);
        }
    }
}

namespace Android.Graphics
{
    public sealed partial class Bitmap
    {
        /// <summary>Four bytes a pixel, as ARGB_8888 keeps them.</summary>
        public int ByteCount => Width * Height * 4;
    }
}
