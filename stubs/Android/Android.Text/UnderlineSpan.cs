// Stands in for Mono.Android's Android.Text.Style.UnderlineSpan: a range of spannable text drawn
// underlined (the paint's UnderlineText is set).
using Android.Runtime;

namespace Android.Text.Style
{
    [Register ("android/text/style/UnderlineSpan", DoNotGenerateAcw = true)]
    public partial class UnderlineSpan : CharacterStyle
    {
        public UnderlineSpan ()
        {
        }

        public override void UpdateDrawState (TextPaint ds)
        {
            ds.UnderlineText = true;
        }
    }
}
