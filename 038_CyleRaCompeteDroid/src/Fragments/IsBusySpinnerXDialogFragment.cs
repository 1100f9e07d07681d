using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace CyleRa.Compete.Droid.Fragments
{
    /// <summary>
    /// The busy spinner over an activity while its work runs: one at a time per activity, found by
    /// its tag, so repeated calls with the same state change nothing.
    /// </summary>
    public class IsBusySpinnerXDialogFragment : DialogFragment
    {
        public const string DialogTag = "IsBusySpinnerDialog";

        public string Message { get; set; }

        public static void IsBusy(FragmentActivity activity, bool isBusy, string message = null)
        {
            var fragmentManager = activity?.SupportFragmentManager;
            if (fragmentManager == null)
            {
                return;
            }

            var shown = fragmentManager.FindFragmentByTag(DialogTag) as IsBusySpinnerXDialogFragment;
            if (isBusy && shown == null)
            {
                // Shown at once (not on a later commit), so a hide that follows soon finds it by its tag.
                new IsBusySpinnerXDialogFragment { Cancelable = false, Message = message }.ShowNow(fragmentManager, DialogTag);
            }
            else if (!isBusy)
            {
                shown?.DismissAllowingStateLoss();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layout = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            layout.AddView(new ProgressBar(Context) { Indeterminate = true });
            if (!string.IsNullOrEmpty(Message))
            {
                layout.AddView(new TextView(Context) { Text = Message });
            }
            return layout;
        }
    }

    /// <summary>
    /// The busy spinner under its older name.
    /// </summary>
    public class IsBusySpinnerDialogFragment : IsBusySpinnerXDialogFragment
    {
    }
}
