// Stands in for Mono.Android's GradientDrawable.SetColor (ColorStateList), EditText.SetTextKeepState
// and Android.Text.Selection.SetSelection: the drawable keeps the colour list (its colour is the
// list's default); the field takes the text; the selection is not tracked on spans.
namespace Android.Graphics.Drawables
{
    public partial class GradientDrawable
    {
        public Android.Content.Res.ColorStateList ColorList { get; private set; }

        public virtual void SetColor (Android.Content.Res.ColorStateList colorStateList)
        {
            ColorList = colorStateList;
            Color = colorStateList?.DefaultColor ?? 0;
        }
    }
}

namespace Android.Widget
{
    public partial class EditText
    {
        public virtual void SetTextKeepState (string text) => Text = text;
    }
}

namespace Android.Text
{
    public static partial class Selection
    {
        public static void SetSelection (ISpannable text, int index)
        {
        }
    }
}
