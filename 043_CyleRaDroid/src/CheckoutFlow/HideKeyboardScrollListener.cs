using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.CheckoutFlow
{
    /// <summary>
    /// Hides the soft keyboard as soon as the user starts dragging the list, so search results are
    /// not covered while they scroll.
    /// </summary>
    public class HideKeyboardScrollListener : RecyclerView.OnScrollListener
    {
        readonly Activity activity;

        HideKeyboardScrollListener(Activity activity)
        {
            this.activity = activity;
        }

        public static HideKeyboardScrollListener NewInstance(Activity activity) => new HideKeyboardScrollListener(activity);

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            var focused = activity?.CurrentFocus;
            if (newState != RecyclerView.ScrollStateDragging || focused == null)
                return;
            var imm = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            imm?.HideSoftInputFromWindow(focused.WindowToken, HideSoftInputFlags.None);
        }
    }
}
