// Stands in for Android's Activity.onNewIntent: the intent a single-top activity gets when it is started again. This host
// starts a new instance instead (its ClearTop recreates the activity), so nothing calls it here.
using Android.Content;

namespace Android.App
{
    public partial class Activity
    {
        protected virtual void OnNewIntent (Intent intent)
        {
        }
    }
}
