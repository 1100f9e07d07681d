// Stands in for AndroidX.Activity's back-press dispatcher (Xamarin.AndroidX.Activity): with no
// callbacks of its own added, it hands the back press to the activity, as the back key does.
namespace AndroidX.Activity
{
    public partial class ComponentActivity
    {
        OnBackPressedDispatcher onBackPressedDispatcher;

        public OnBackPressedDispatcher OnBackPressedDispatcher {
            get { return onBackPressedDispatcher ?? (onBackPressedDispatcher = new OnBackPressedDispatcher (this)); }
        }
    }

    public partial class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly ComponentActivity activity;

        public OnBackPressedDispatcher (ComponentActivity activity)
        {
            this.activity = activity;
        }

        public void OnBackPressed ()
        {
            activity.OnBackPressed ();
        }
    }
}
