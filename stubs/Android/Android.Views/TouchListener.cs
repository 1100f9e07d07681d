// Stands in for Mono.Android's View.IOnTouchListener and RecyclerView.Adapter's
// OnViewAttachedToWindow: a listener interface the host's touches can be handed to, and an attach
// callback that does nothing unless an adapter overrides it.
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        [Register ("android/view/View$OnTouchListener", "", "Android.Views.View/IOnTouchListenerInvoker")]
        public partial interface IOnTouchListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnTouch (View v, MotionEvent e);
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract partial class Adapter
        {
            public virtual void OnViewAttachedToWindow (Java.Lang.Object holder)
            {
            }
        }
    }
}
