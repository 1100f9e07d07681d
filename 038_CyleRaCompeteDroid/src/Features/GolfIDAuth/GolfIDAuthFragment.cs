using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Login.Resources;
using CyleRa.Compete.Features.Login.ViewManagers;
using CyleRa.Compete.Features.Login.ViewModels;
using CyleRa.Compete.Services.Common;

namespace CyleRa.Compete.Droid.Features.GolfIDAuth
{
    /// <summary>
    /// The sign-in screen GolfIDAuthActivity hosts; the activity hands it the success callback,
    /// which a sign-in runs before the screen closes.
    /// </summary>
    public class GolfIDAuthFragment : BaseFragment, ICompeteLoginViewManager
    {
        public Action OnSuccessAction { get; set; }

        protected CompeteLoginViewModel ViewModel { get; set; }
        protected Button loginButton;

        public static GolfIDAuthFragment NewInstance()
        {
            return new GolfIDAuthFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_golf_id_auth, container, false);

            ViewModel = new CompeteLoginViewModel(this, Locator.Get<IAuthenticationService>(), Locator.Get<INavigationService>(),
                Locator.Get<PasswordRecoverySettings>());
            ViewModel.Initialize();
            ViewModel.OnAuthenticationResult = success => Activity?.RunOnUiThread(() =>
            {
                OnSuccessAction?.Invoke();
                Activity?.Finish();
            });

            var emailEditText = view.FindViewById<EditText>(Resource.Id.loginEmailEditText);
            emailEditText.Hint = CompeteLoginResources.EmailPlaceholderText;
            var passwordEditText = view.FindViewById<EditText>(Resource.Id.loginPasswordEditText);
            passwordEditText.Hint = CompeteLoginResources.PasswordPlaceholderText;
            loginButton = view.FindViewById<Button>(Resource.Id.loginButton);
            loginButton.Text = CompeteLoginResources.LoginBtnText;
            loginButton.Click += (sender, e) => ViewModel.SignIn(emailEditText.Text, passwordEditText.Text);
            view.FindViewById<View>(Resource.Id.backButton).Click += BackBtnClick;

            return view;
        }

        public override void OnDestroy()
        {
            ViewModel?.Dispose();
            base.OnDestroy();
        }

        public void BackBtnClick(object sender, EventArgs e)
        {
            Activity?.Finish();
        }

        public bool NavigateBackToHome => false;

        public void NavigateBack()
        {
            Activity?.Finish();
        }

        public void NavigateToForgotPassword()
        {
            LoginActivity.Show(Context, false);
        }

        public void NavigateToAccountCreation()
        {
            var intent = new Intent(Context, typeof(AccountCreationActivity));
            intent.PutExtra(AccountCreationActivity.FromIntroScreenExtra, false);
            StartActivity(intent);
        }

        public void IsBusy(bool isBusy)
        {
            loginButton.Enabled = !isBusy;
        }
    }
}
