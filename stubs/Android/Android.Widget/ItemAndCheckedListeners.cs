// Stands in for Mono.Android's Android.Widget.PopupMenu (its (Context, View) constructor and
// OnMenuItemClickListener), Android.Widget.RadioGroup's OnCheckedChangeListener, WebViewClient's
// ShouldOverrideUrlLoading (view, url) and Activity.OnOptionsItemSelected: listeners set are told of
// each item the host picks and each checked change; the callbacks default to "not handled".
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class RadioGroup
    {
        IOnCheckedChangeListener onCheckedChangeListener;

        public virtual void SetOnCheckedChangeListener (IOnCheckedChangeListener listener)
        {
            if (onCheckedChangeListener == null)
                CheckedChange += (s, e) => onCheckedChangeListener?.OnCheckedChanged (this, e.CheckedId);
            onCheckedChangeListener = listener;
        }

        [Register ("android/widget/RadioGroup$OnCheckedChangeListener", "", "Android.Widget.RadioGroup/IOnCheckedChangeListenerInvoker")]
        public partial interface IOnCheckedChangeListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnCheckedChanged (RadioGroup group, int checkedId);
        }
    }
}

namespace Android.Webkit
{
    public partial class WebViewClient
    {
        public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
    }
}

namespace Android.App
{
    public partial class Activity
    {
        public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
    }
}
