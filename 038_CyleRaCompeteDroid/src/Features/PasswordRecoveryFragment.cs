/*
 * Shows the forgot-password screen of the sign-in flow. The view is inflated from a layout, and
 * its title, subtitle and button text are filled from the login resources. A tap on the send
 * button passes whatever is in the email box to the view model's RecoverPassword. The view model
 * comes from the constructor or, when the fragment was built without one, from the hosting
 * LoginActivity once the view is created.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Login.Resources;
using CyleRa.Compete.Features.Login.ViewModels;

namespace CyleRa.Compete.Droid.Features
{
    public class PasswordRecoveryFragment : BaseFragment
    {
        public const string TAG = "PasswordRecoveryFragment";
        
        protected TextView passwordRecoveryTitleTextView;
        protected TextView passwordRecoverySubTitleTextView;
        protected EditText passwordRecoveryEmailEditText;
        protected Button passwordRecoverySendButton;
        protected CompeteLoginViewModel viewModel;

        /// <summary>
        /// Android recreates fragments through the parameterless constructor; the fragment then
        /// takes the view model of the sign-in screen that hosts it when its view is created.
        /// </summary>
        public PasswordRecoveryFragment()
        {
        }

        /// <summary>
        /// Sets the view model directly, so OnCreateView keeps it instead of looking it up on the
        /// activity.
        /// </summary>
        public PasswordRecoveryFragment(CompeteLoginViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view model is looked up only when none was passed in. It stays null when the
            // host activity is not a LoginActivity.
            viewModel ??= (Activity as LoginActivity)?.ViewModel;
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view =  inflater.Inflate(Resource.Layout.fragment_login_password_recovery, container, attachToRoot:false);
            passwordRecoveryTitleTextView = view.FindViewById<TextView>(Resource.Id.passwordRecoveryTitleTextView);
            passwordRecoverySubTitleTextView = view.FindViewById<TextView>(Resource.Id.passwordRecoverySubTitleTextView);
            passwordRecoveryEmailEditText = view.FindViewById<EditText>(Resource.Id.passwordRecoveryEmailEditText);
            passwordRecoverySendButton = view.FindViewById<Button>(Resource.Id.passwordRecoverySendButton);
             passwordRecoveryTitleTextView.Text = CompeteLoginResources.ForgotPasswordTitle;
            passwordRecoverySubTitleTextView.Text = CompeteLoginResources.ForgotPasswordSubTitle;
            // The hint is a fixed English literal, while the other three texts come from
            // CompeteLoginResources.
            passwordRecoveryEmailEditText.Hint = "Email";
            passwordRecoverySendButton.Text = CompeteLoginResources.SendLinkBtnText;
            // The handler is attached each time a view is created. Each inflation produces a new
            // button, so handlers never pile up on one instance.
            passwordRecoverySendButton.Click += PasswordRecoverySendButtonClicked;
            return view;
        }

        /// <summary>
        /// Virtual so a subclass can change what a tap does. The email text is passed on as typed,
        /// with no trimming or format check in this class.
        /// </summary>
        protected virtual void PasswordRecoverySendButtonClicked(object sender, EventArgs e)
        {
            viewModel.RecoverPassword(passwordRecoveryEmailEditText.Text);
        }
    }
}
