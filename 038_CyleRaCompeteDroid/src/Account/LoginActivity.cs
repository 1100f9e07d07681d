using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features;
using CyleRa.Compete.Features.Login.Resources;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Common;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Account
{
    /// <summary>
    /// The sign-in screen: e-mail and password go to the login view model; forgot password opens
    /// the recovery page above it, sign up the account creation flow.
    /// </summary>
    [Activity]
    public class LoginActivity : BaseActivity, ICompeteLoginViewManager, INavigationListener
    {
        private const string NavigateBackToHomeExtra = "NavigateBackToHome";

        public CompeteLoginViewModel ViewModel { get; protected set; }
        protected EditText emailEditText;
        protected EditText passwordEditText;
        protected Button loginButton;

        /// <summary>
        /// Opens the sign-in screen; with navigateBackToHome a sign-in opens the home screen,
        /// otherwise it returns to the screen that asked.
        /// </summary>
        public static void Show(Context context, bool navigateBackToHome)
        {
            var intent = new Intent(context, typeof(LoginActivity));
            intent.PutExtra(NavigateBackToHomeExtra, navigateBackToHome);
            context.StartActivity(intent);
        }

        public bool NavigateBackToHome => Intent?.GetBooleanExtra(NavigateBackToHomeExtra, false) ?? false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_login);

            var navigationService = Locator.Get<INavigationService>();
            navigationService.Initialize(this);
            ViewModel = new CompeteLoginViewModel(this, Locator.Get<IAuthenticationService>(), navigationService,
                Locator.Get<PasswordRecoverySettings>());
            ViewModel.Initialize();

            FindViewById<TextView>(Resource.Id.loginTitleTextView).Text = CompeteLoginResources.WelcomeTitle;
            emailEditText = FindViewById<EditText>(Resource.Id.loginEmailEditText);
            emailEditText.Hint = CompeteLoginResources.EmailPlaceholderText;
            passwordEditText = FindViewById<EditText>(Resource.Id.loginPasswordEditText);
            passwordEditText.Hint = CompeteLoginResources.PasswordPlaceholderText;
            loginButton = FindViewById<Button>(Resource.Id.loginButton);
            loginButton.Text = CompeteLoginResources.LoginBtnText;
            loginButton.Click += (sender, e) => ViewModel.SignIn(emailEditText.Text, passwordEditText.Text);
            var forgotPasswordButton = FindViewById<Button>(Resource.Id.forgotPasswordButton);
            forgotPasswordButton.Text = CompeteLoginResources.ForgotPasswordText;
            forgotPasswordButton.Click += (sender, e) => ViewModel.NavigateToForgotPassword();
            var signUpButton = FindViewById<Button>(Resource.Id.signUpButton);
            signUpButton.Text = CompeteLoginResources.SignUpText;
            signUpButton.Click += (sender, e) => ViewModel.NavigateToAccountCreation();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Account creation unsubscribes the view model from the sign-in results.
            ViewModel?.Initialize();
        }

        protected override void OnDestroy()
        {
            ViewModel?.Dispose();
            base.OnDestroy();
        }

        public void IsBusy(bool isBusy)
        {
            loginButton.Enabled = !isBusy;
        }

        public void NavigateBack()
        {
            if (SupportFragmentManager.BackStackEntryCount > 0)
            {
                SupportFragmentManager.PopBackStack();
            }
            else
            {
                Finish();
            }
        }

        public void NavigateToForgotPassword()
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.Content, new PasswordRecoveryFragment(ViewModel), PasswordRecoveryFragment.TAG)
                .AddToBackStack(PasswordRecoveryFragment.TAG)
                .Commit();
        }

        public void NavigateToAccountCreation()
        {
            var intent = new Intent(this, typeof(AccountCreationActivity));
            intent.PutExtra(AccountCreationActivity.FromIntroScreenExtra, NavigateBackToHome);
            StartActivity(intent);
        }

        public void OnNavigateToHomeRequested()
        {
            MainActivity.ShowMainActivity(this, FeatureItem.Home, true);
            Finish();
        }
    }
}
