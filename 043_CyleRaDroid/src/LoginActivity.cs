using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Droid.Base;
using CyleRa.Droid.Login;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;
using Cylera.Mobile.Services.Authentication.Droid.Views.Login;

namespace CyleRa.Droid
{
    /// <summary>
    /// The sign-in screen. Account creation and password recovery open above it in the same
    /// container, and Back returns to it; a sign-in closes it.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : BaseActivity, IBackPressActivityOverride
    {
        /// <summary>
        /// The screen that asked for the sign-in, set by it before Show.
        /// </summary>
        public static string LaunchingScreenName { get; set; }

        public override int FragmentContainerId => Resource.Id.fragment_container;

        /// <summary>
        /// Set by the account creation form: a back press it takes (an earlier step) goes no
        /// further.
        /// </summary>
        public Func<bool> ShouldOverrideBackPress { get; set; }

        /// <summary>
        /// With an e-mail address the form starts filled in with it.
        /// </summary>
        public static void Show(Context context, string email = null)
        {
            var intent = new Intent(context, typeof(LoginActivity));
            if (!string.IsNullOrWhiteSpace(email))
            {
                intent.PutExtra(LoginView.AutofillEmailKey, email);
            }
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_single_fragment);
            SetFragment(() => new LoginViewFragment { Arguments = Intent.Extras });
        }

        public void ShowOverLogin(Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }

        public override void OnBackPressed()
        {
            if (ShouldOverrideBackPress?.Invoke() == true)
            {
                return;
            }
            base.OnBackPressed();
        }
    }
}
