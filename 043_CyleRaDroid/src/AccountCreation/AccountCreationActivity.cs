using Android.App;
using Android.OS;

namespace CyleRa.Droid.AccountCreation
{
    /// <summary>
    /// Opens the account creation form over the sign-in form, so finishing or going back from it
    /// leads to the sign-in.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AccountCreationActivity : LoginActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState == null)
            {
                ShowOverLogin(new AccountCreationViewFragment());
            }
        }
    }
}
