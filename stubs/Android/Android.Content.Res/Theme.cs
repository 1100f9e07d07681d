// Stands in for Mono.Android's Context.Theme with Resources.Theme and
// Resources.GetColor (id, theme), and WebView.LoadDataWithBaseURL: the theme adds nothing to a colour lookup; the web view keeps the data
// and takes the base URL as its URL.
using Android.Runtime;

namespace Android.Content.Res
{
    public partial class Resources
    {
        [Register ("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed partial class Theme : Java.Lang.Object
        {
        }

        public virtual int GetColor (int id, Theme theme) => GetColor (id);
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        Android.Content.Res.Resources.Theme theme;

        public virtual Android.Content.Res.Resources.Theme Theme => theme ?? (theme = new Android.Content.Res.Resources.Theme ());
    }
}

namespace Android.Webkit
{
    public partial class WebView
    {
        public virtual void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            LoadData (data, mimeType, encoding);
            Url = baseUrl ?? "about:blank";
        }
    }
}
