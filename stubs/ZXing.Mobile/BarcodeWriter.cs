// Stands in for ZXing.Net.Mobile's Android BarcodeWriter (ZXing.Mobile): ZXing.Net encodes the
// code into its bit matrix, which the renderer turns into an Android bitmap of the matrix's size
// (the host's bitmaps hold no pixels, so nothing is painted).
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }

    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, null);
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            return Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
        }
    }
}
