using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow
{
    /// <summary>
    /// Hosts the cancellation workflow: the toolbar shows the workflow's title, and pages opened
    /// from it (the FAQ) are pushed over it so that back returns to the workflow.
    /// </summary>
    [Activity]
    public class CancellationWorkflowActivity : BaseCheckoutModuleActivity
    {
        public void SetToolbar(string title)
        {
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = title;
            }
        }

        public void PushFragment(Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(DefaultFragmentContainerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
