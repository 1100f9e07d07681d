// Stands in for more of Mono.Android and AndroidX for the course app's about, web and quick-link
// screens (043): the fade transition of a fragment transaction, a web view's render priority,
// layer type and back navigation (the stand-in keeps no page history, so there is nothing to go
// back to), and the toolbar's navigation listener. Only the members that the project's files call.
using Android.Graphics;
using Android.Views;

namespace Android.App
{
    public enum FragmentTransit
    {
        FragmentFade = 4099
    }
}

namespace Android.Views
{
    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    public partial class View
    {
        public virtual void SetLayerType (LayerType layerType, Paint paint)
        {
        }
    }
}

namespace Android.Webkit
{
    public partial class WebSettings
    {
        public enum RenderPriority
        {
            Normal = 0,
            High = 1,
            Low = 2
        }

        public virtual void SetRenderPriority (RenderPriority priority)
        {
        }
    }

    public partial class WebView
    {
        public virtual void GoBack ()
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class Toolbar
    {
        /// <summary>A tap on the navigation button goes to the listener.</summary>
        public virtual void SetNavigationOnClickListener (View.IOnClickListener listener)
        {
            NavigationClick += (sender, e) => listener.OnClick (this);
        }
    }
}
