// Stands in for the rest of Mono.Android's Android.Widget.PopupMenu that the course-play rows use:
// the popup made without a gravity, and the item click listener (it hears each item the host
// picks, as MenuItemClick's handlers do).
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class PopupMenu
    {
        public PopupMenu (Context context, View anchor) : this (context, anchor, GravityFlags.NoGravity)
        {
        }

        public virtual void SetOnMenuItemClickListener (IOnMenuItemClickListener listener)
        {
            if (listener != null)
                MenuItemClick += (sender, e) => listener.OnMenuItemClick (e.Item);
        }

        [Register ("android/widget/PopupMenu$OnMenuItemClickListener", "", "Android.Widget.PopupMenu/IOnMenuItemClickListenerInvoker")]
        public partial interface IOnMenuItemClickListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnMenuItemClick (IMenuItem item);
        }
    }
}
