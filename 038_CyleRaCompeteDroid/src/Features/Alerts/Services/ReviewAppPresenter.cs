using CyleRa.Compete.Alerts.Services;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
	public class ReviewAppPresenter : BaseReviewAppPresenter
	{	    
	    /// <summary>
	    /// Shows the review dialog on the current activity, with Cancelable turned off so back
	    /// presses and outside taps do not close it.
	    /// </summary>
	    public override void PlatformPresentRateApp()
		{
		    // The current activity is assumed to be an AppCompatActivity, whose support fragment
		    // manager hosts the dialog.
		    var currentActivity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as AndroidX.AppCompat.App.AppCompatActivity;
		    var fragmentManager = currentActivity.SupportFragmentManager;
            var transaction = fragmentManager.BeginTransaction();
            var existingDialogFragment = fragmentManager.FindFragmentByTag(ReviewAppDialogFragment.DialogTag);
            if (existingDialogFragment != null)
            {
                transaction.Remove(existingDialogFragment);
            }
            transaction.AddToBackStack(null);
            var dialogFragment = ReviewAppDialogFragment.GetInstance();
            
            // Cancelable is set before Show, so the dialog is created non-cancelable from the
            // start.
            dialogFragment.Cancelable = false;
            dialogFragment.Show(fragmentManager, DefaultDialogFragment.DialogTag);
		}
	}
}
