/*
 * An abstract login fragment that acts as the ILoginViewManager for a LoginViewModel. OnCreate
 * decides guest mode from saved state or arguments and creates the view model. OnCreateView
 * inflates the layout, prefills the email from arguments on first creation and wires the buttons.
 * Sign-in is delegated to the view model, which reports back through IsBusy,
 * OnAuthenticationError, OnAuthenticationSuccess and OnError. The guest flow collects an email and
 * phone number in a dialog and returns them as the activity result. Subclasses supply the
 * authentication service, create-account and password-recovery navigation, and optionally a final
 * authentication task.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;



using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.AppTheme;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Login {

    /// <summary>
    /// Provides a base for `Login` views on Android.
    /// </summary>
    public abstract class LoginView : BackgroundImageFragment, ILoginViewManager {

        #region keys

        /// <summary>
        /// Argument key for a string placed into the email field when the view is first created.
        /// </summary>
        public const string AutofillEmailKey = "AutofillEmailKey";

        /// <summary>
        /// Boolean key, read from saved state or arguments, that controls whether the
        /// continue-as-guest button is shown.
        /// </summary>
        public const string GuestModeKey = "GuestModeKey";

        /// <summary>
        /// Email entFered on the form if Guest Mode on.
        /// 
        /// Read the email entered on the Guest Mode email/phonenumber form.
        /// </summary>
        public const string GuestEmailKey = "GuestEmailKey";

        /// <summary>
        /// Phonenumber entFered on the form  if Guest Mode on.
        /// 
        /// Read the phonenumber entered on the Guest Mode email/phonenumber form.
        /// </summary>
        public const string GuestPhoneKey = "GuestPhoneKey";

        /// <summary>
        /// Request code raised to prompt for email and phonenumber.
        /// </summary>
        public const int GuestRequestCode = 1;

        #endregion

        /// <summary>
        /// Set in OnCreate and read in OnCreateView to decide whether the guest button is visible.
        /// </summary>
        bool guestModeOn;

        #region Getters

        /// <summary>
        /// Read each time a view model is created, so it must be usable from OnCreate onward.
        /// </summary>
        protected abstract IAuthenticationService AuthenticationService { get; }

        #endregion

        #region UI Contols


        private LoginViewModel viewModel { get; set; }
        private View Blocker { get; set; }
        private Button LoginBtn { get; set; }
        private View CreateAccountBtn { get; set; }
        private ImageButton CloseBtn { get; set; }
        private EditText EmailEd { get; set; }
        private EditText PasswordEd { get; set; }
        private View ForgotPasswordBtn { get; set; }
        private View ContinueAsGuestBtn { get; set; }
        private TextView BenefitsLabel { get; set; }
        private ImageView GNImageView { get; set; }

        /// <summary>
        /// Chooses the logo in OnCreateView, so it has to be set before the view is created.
        /// </summary>
        public bool IsSamsung { get; set; }
        #endregion

        #region AndroidFragment

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            // Saved state takes priority over the arguments. No save of GuestModeKey happens in
            // this class, so a restored instance falls back to the arguments unless a subclass writes it.
            guestModeOn = savedInstanceState != null && savedInstanceState.ContainsKey(GuestModeKey) ? savedInstanceState.GetBoolean(GuestModeKey) : this.Arguments?.GetBoolean(GuestModeKey) ?? false;
            // Reuses an existing view model. OnDestroyView clears it, and OnCreateView creates a
            // new one when needed.
            viewModel = viewModel ?? CreateViewModel();
        }

        private LoginViewModel CreateViewModel() {
            // The fragment passes itself as the view manager. The view model receives
            // FinalAuthenticationTask as a delegate, so a subclass override is what gets stored.
            return new LoginViewModel(viewManager: this, authenticationService: AuthenticationService) {
                FinalAuthenticationTask = FinalAuthenticationTask
            };
        }

        /// <summary>
        /// Returns null by default. Subclasses override it to provide the task handed to the view
        /// model.
        /// </summary>
        protected virtual Task FinalAuthenticationTask() { return null; }

        /// <summary>
        /// Loads the layout specified by R.Layout.fragment_login
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // Inflate the layout for this fragment
            var root = inflater.Inflate(Resource.Layout.fragment_login, container, false);
            // When a fragment's view is rebuilt from the back stack, OnCreate does not run again.
            // The view model disposed in OnDestroyView is therefore recreated here.
            viewModel = viewModel ?? CreateViewModel();

            // The overlay does not exist yet at this point. The color is stored and applied when
            // OnViewCreated builds the overlay.
            BackgroundColor = DroidColors.BrandPrimary;
            this.Activity.Window.SetStatusBarColor(ColorUtil.GetColor(this.Activity, Resource.Color.primary));

            this.Blocker = root.FindViewById(Resource.Id.blocker);

            LoginBtn = root.FindViewById<Button>(Resource.Id.logInBtn);
            CreateAccountBtn = root.FindViewById(Resource.Id.createAccountBtn);
            CloseBtn = root.FindViewById<ImageButton>(Resource.Id.closeBtn);

            GNImageView = root.FindViewById<ImageView>(Resource.Id.gnImage);
            if (IsSamsung) {
                // The drawable id is looked up by field name through reflection, so that resource
                // must exist in Resource.Drawable or the lookup fails.
                var id = (int)typeof(Resource.Drawable).GetField("ic_cylera_login_samsung").GetValue(null);
                GNImageView.SetImageResource(id);
            } else { 
                GNImageView.SetImageDrawable(DroidDrawables.BrandLogoCompactLight);
            }

            EmailEd = root.FindViewById<EditText>(Resource.Id.email_address_ed);
            PasswordEd = root.FindViewById<EditText>(Resource.Id.password_ed);

            // Only on first creation. On restore, the EditText's own saved state keeps whatever
            // the user had typed.
            if(savedInstanceState == null) {
                var autoFillEmail = this.Arguments?.GetString(AutofillEmailKey);
                EmailEd.Text = autoFillEmail;
            }

            ForgotPasswordBtn = root.FindViewById(Resource.Id.resetPassword);
            ContinueAsGuestBtn = root.FindViewById(Resource.Id.continueAsGuest);
            // Gone rather than Invisible, so the hidden button takes no layout space.
            ContinueAsGuestBtn.Visibility = guestModeOn ? ViewStates.Visible : ViewStates.Gone;
            BenefitsLabel = root.FindViewById<TextView>(Resource.Id.loginBenefitsLabel);
            BenefitsLabel.Text = AuthenticationModuleResource.GetLoginViewBenefitText();

            LoginBtn.Click += (a, b) => {
                // The field texts are read at click time and passed to the view model untrimmed.
                viewModel.SignIn(email: EmailEd.Text, password: PasswordEd.Text);
            };

            CreateAccountBtn.Click += (a, b) => {
                OnCreateAccountBtnClicked();
            };

            CloseBtn.Click += (a, b) => {
                // Closing finishes the host activity without setting a result.
                this.Activity.Finish();
            };

            ForgotPasswordBtn.Click += (a, b) => {
                OnForgotPasswordBtnClicked();
            };

            ContinueAsGuestBtn.Click += (a, b) => {
                OnContinueAsGuestBtnClicked();
            };

            return root;
        }

        /// <summary>
        /// Shows a dialog asking for an email and a phone number. The dialog stays open until both
        /// pass the view model's validation. Valid values finish the activity with Result.Ok and
        /// the values under GuestEmailKey and GuestPhoneKey.
        /// </summary>
        protected virtual void OnContinueAsGuestBtnClicked() {
            var builder = new AlertDialog.Builder(this.Context);

            var viewInflated = LayoutInflater
                .From(this.Context)
                .Inflate(Resource.Layout.layout_guest_form, (ViewGroup)this.View, false);

            var email = viewInflated.FindViewById<EditText>(Resource.Id.email_address_ed);
            var phoneNumber = viewInflated.FindViewById<EditText>(Resource.Id.phone_number_ed);

            builder.SetView(viewInflated);

            // The buttons get null handlers here. The positive button's own Click is attached
            // after Show, so a failed validation does not dismiss the dialog as the default
            // handler would.
            builder.SetPositiveButton(Android.Resource.String.Ok, (EventHandler<DialogClickEventArgs>)null);
            builder.SetNegativeButton(Android.Resource.String.Cancel, (EventHandler<DialogClickEventArgs>)null);

            var dialog = builder.Create();
            // Asks the window to keep the soft keyboard visible while the dialog is shown.
            dialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            dialog.Show();
            // GetButton returns the button only after Show has created it, which is why this comes
            // after dialog.Show().
            var button = dialog.GetButton((int)DialogButtonType.Positive);
            
            button.Click += (a, b) => {
                var emailAddress = email.Text;
                var phoneNum = phoneNumber.Text;

                var emailError = !viewModel.ValidateEmail(emailAddress);
                var phonenumberError = !viewModel.ValidatePhonenumber(phoneNum);

                if (!emailError && !phonenumberError) {
                    var intent = new Intent();
                    intent.PutExtra(GuestEmailKey, emailAddress);
                    intent.PutExtra(GuestPhoneKey, phoneNum);
                    this.Activity?.SetResult(Result.Ok, intent);
                    this.Activity?.Finish();
                }
                else {
                    var emailLayout = viewInflated.FindViewById<TextInputLayout>(Resource.Id.email_address_il);
                    var phonenumberLayout = viewInflated.FindViewById<TextInputLayout>(Resource.Id.phone_number_il);

                    // Both errors are cleared first, so a field fixed since the last attempt loses
                    // its old message.
                    emailLayout.Error = string.Empty;
                    phonenumberLayout.Error = string.Empty;

                    if (emailError) {
                        emailLayout.Error = Activity.GetString(Resource.String.invalid_email);
                    }

                    if (phonenumberError) {
                        phonenumberLayout.Error = Activity.GetString(Resource.String.invalid_phonenumber);
                    }
                }
            };
        }




        #endregion

        #region ILoginViewManager

        /// <summary>
        /// A handle defined by implementatioins to create the Sign-up View they use.
        /// </summary>
        protected abstract void OnCreateAccountBtnClicked();

        /// <summary>
        /// A handle defined by implementations to create the Password Recovery View they use.
        /// </summary>
        protected abstract void OnForgotPasswordBtnClicked();

        /// <summary>
        /// The view model may call this off the UI thread, so the Blocker's visibility is changed
        /// through the UI-thread helper.
        /// </summary>
        public virtual void IsBusy(bool busy) {
            ActivityUtil.RunActionOnUiThread(
                Activity,
                action: () => {
                    this.Blocker.Visibility = busy ? ViewStates.Visible : ViewStates.Gone;
                });
        }

        /// <summary>
        /// The dialog shows the fixed invalid_login string rather than the message argument. The
        /// dialog cannot be cancelled, so it must be closed with its button.
        /// </summary>
        public virtual void OnAuthenticationError(string message) {
            ActivityUtil.RunActionOnUiThread(
                Activity,
                action: () => {
                    new AlertDialog.Builder(this.Context)
                        .SetTitle(Resource.String.error_title)
                        .SetMessage(Resource.String.invalid_login)
                        .SetCancelable(false)
                        .SetPositiveButton(Resource.String.error_btn, (sender, e) => {

                        })
                        .Show();
                });
        }

        /// <summary>
        /// Finishes the host activity directly, without posting to the UI thread and without
        /// setting a result.
        /// </summary>
        public virtual void OnAuthenticationSuccess() {
            this.Activity.Finish();
        }

        /// <summary>
        /// Shows the generic error_message_api text on the UI thread. The exception itself is not
        /// displayed.
        /// </summary>
        public void OnError(Exception ex) {
            ActivityUtil.RunActionOnUiThread(
                Activity,
                action: () => {
                    new AlertDialog.Builder(this.Activity)
                        .SetTitle(Resource.String.error_title)
                        .SetMessage(Resource.String.error_message_api)
                        .SetCancelable(false)
                        .SetPositiveButton(Resource.String.error_btn, (sender, e) => {

                        })
                        .Show();
                });
        }

        public void OnInitialized() {
           
        }

        #endregion

        public override void OnDestroyView() {
            // The view model is disposed here and cleared so that a view rebuilt while the
            // fragment is still alive creates a new instance.
            viewModel.Dispose();
            viewModel = null;
            // The view model is released before the base class tears down the view.
            base.OnDestroyView();
        }
    }
}
