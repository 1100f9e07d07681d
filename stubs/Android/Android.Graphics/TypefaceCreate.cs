// Stands in for Android.Graphics.Typeface.Create(Typeface, TypefaceStyle), which the SmartPlay
// pay-and-check-in invoice row (073 PayCheckInInvoiceViewHolder) calls to put a plain line back to
// the normal style of its font family after the holder showed a bold row.
namespace Android.Graphics
{
    public partial class Typeface
    {
        /// <summary>The family's typeface in the given style.</summary>
        public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface { Style = style };
    }
}
