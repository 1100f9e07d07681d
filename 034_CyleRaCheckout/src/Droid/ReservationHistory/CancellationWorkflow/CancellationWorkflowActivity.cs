using Android.App;
using Android.Content;
using Android.OS;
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
        const string ReservationIdKey = "ReservationId";

        /// <summary>
        /// Opens the workflow of the reservation with this id.
        /// </summary>
        public static void Show(Context context, long reservationId)
        {
            var intent = new Intent(context, typeof(CancellationWorkflowActivity));
            intent.PutExtra(ReservationIdKey, reservationId);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (SupportFragmentManager.FindFragmentById(DefaultFragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction()
                    .Add(DefaultFragmentContainerId, CancellationWorkflowFragment.CreateNewInstance(Intent.GetLongExtra(ReservationIdKey, 0)))
                    .Commit();
            }
        }

        /// <summary>
        /// The workflow takes the back press (a step back, or closing from its first step).
        /// </summary>
        public override void OnBackPressed()
        {
            if ((SupportFragmentManager.FindFragmentById(DefaultFragmentContainerId) as IOnBackListener)?.OnBack() == true)
            {
                return;
            }
            base.OnBackPressed();
        }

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
