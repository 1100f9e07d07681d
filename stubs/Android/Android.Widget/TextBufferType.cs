// Stand-in for Android's TextView.setText(CharSequence, BufferType) called with a .NET string, as
// the course app's side menu (043) sets its login button's label.
namespace Android.Widget
{
    public partial class TextView
    {
        public void SetText (string text, BufferType type)
        {
            Text = text;
        }
    }
}
