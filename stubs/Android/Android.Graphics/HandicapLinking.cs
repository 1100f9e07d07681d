// Stand-in additions for Mono.Android and Google Material used by 038's handicap-linking screens:
// Color's int-channel constructor and TextInputLayout's helper text. Only the members the
// project's files call.
namespace Android.Graphics
{
    public partial struct Color
    {
        public Color (int r, int g, int b, int a) : this ((byte) r, (byte) g, (byte) b, (byte) a)
        {
        }
    }
}

namespace Google.Android.Material.TextField
{
    public partial class TextInputLayout
    {
        public virtual string HelperText { get; set; }
    }
}
