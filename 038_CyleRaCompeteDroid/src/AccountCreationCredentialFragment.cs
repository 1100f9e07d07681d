using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Features.AccountCreation.Resources;
using CyleRa.Compete.Features.AccountCreation.ViewModels;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// The second step of account creation: email, username and password.
    /// </summary>
    public class AccountCreationCredentialFragment : BaseAccountCreationFragment
    {
        public const string TAG = "AccountCreationCredentialFragment";

        protected EditText emailEditText;
        protected EditText usernameEditText;
        protected EditText passwordEditText;
        protected Button continueButton;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.NewAccountCredentialFragment, container, false);

            view.FindViewById<TextView>(Resource.Id.titleTextView).Text = AccountCreationResources.CredentialsTitle;
            view.FindViewById<TextView>(Resource.Id.subTitleTextView).Text = AccountCreationResources.CredentialsStep;
            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            emailEditText.Hint = AccountCreationResources.EmailFieldText;
            usernameEditText = view.FindViewById<EditText>(Resource.Id.usernameEditText);
            usernameEditText.Hint = AccountCreationResources.UsernameFieldText;
            passwordEditText = view.FindViewById<EditText>(Resource.Id.passwordEditText);
            passwordEditText.Hint = AccountCreationResources.PasswordFieldText;
            continueButton = view.FindViewById<Button>(Resource.Id.continueButton);
            continueButton.Text = AccountCreationResources.ContinueBtnText;
            continueButton.Click += (sender, e) => ContinueButtonClick();

            SetBackground(view);
            NavController.IsBusyAction += IsBusy;

            return view;
        }

        public override void OnDestroy()
        {
            NavController.IsBusyAction -= IsBusy;
            base.OnDestroy();
        }

        protected virtual void IsBusy(object sender, bool isBusy)
        {
            if (!isBusy)
            {
                continueButton.Enabled = true;
            }
        }

        protected virtual void ContinueButtonClick()
        {
            if (!ViewModel.ValidateEmailLenght(emailEditText.Text?.Length ?? 0))
            {
                return;
            }
            continueButton.Enabled = false;
            HideKeyboard();

            ViewModel.AddAccountCredentialDataAndNavigate(new NewAccountCredentialsData
            {
                EmailAddress = emailEditText.Text,
                Username = usernameEditText.Text,
                Password = passwordEditText.Text,
            });
        }
    }
}
