// Stand-in for the Mono.Android, AndroidX and Material members that Compete's scorecard, scoring
// and confirmation screens (038) use: a view group's request to bring a child's rectangle on
// screen (nothing scrolls here, so none is brought and the answer is false, as a plain view group
// answers), the recycler view's vertical scroll offset (always at the top, since nothing scrolls),
// the text input layout's default hint colour (kept as set) and whether notifications may be
// posted (once the notification permission is granted). Only the members the project's files call.
using Android.Content.Res;
using Android.Graphics;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        public virtual bool RequestChildRectangleOnScreen (View child, Rect rectangle, bool immediate) => false;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public virtual int ComputeVerticalScrollOffset () => 0;
    }
}

namespace Google.Android.Material.TextField
{
    public partial class TextInputLayout
    {
        public virtual ColorStateList DefaultHintTextColor { get; set; }
    }
}

namespace AndroidX.Core.App
{
    public partial class NotificationManagerCompat
    {
        /// <summary>Whether the user lets the app post notifications: the host stands for the user, so once the notification permission is granted.</summary>
        public bool AreNotificationsEnabled () => global::Android.App.ActivityThread.IsGranted ("android.permission.POST_NOTIFICATIONS");
    }
}
