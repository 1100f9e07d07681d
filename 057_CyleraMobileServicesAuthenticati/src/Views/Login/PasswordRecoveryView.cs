/*
 * An abstract password-recovery fragment that acts as the IPasswordRecoveryViewManager for a
 * PasswordRecoveryViewModel built by the subclass. OnCreate creates the view model once per
 * fragment instance. OnCreateView inflates the layout, sets the overlay color and wires the close
 * and continue buttons. Continue sends the trimmed email to RecoverPassword. The view model
 * reports back through IsBusy, OnError and OnSuccess, and RunOnMainThread lets it move work onto
 * the UI thread.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;


using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewManagers;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.AppTheme;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Login {
    public abstract class PasswordRecoveryView : BackgroundImageFragment, IPasswordRecoveryViewManager {

        protected PasswordRecoveryViewModel viewModel;

        #region UI Controls

        protected View Blocker { get; set; }
        protected ImageButton CloseButton { get; set; }
        protected Button ContinueButton { get; set; }
        protected EditText EmailAddressField { get; set; }


        #endregion

        #region AndroidFragment
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // Created once in OnCreate and kept while the view is destroyed and rebuilt. Unlike
            // LoginView, this class does not dispose or recreate it per view.
            viewModel = InitializeViewModel();
        }

        /// <summary>
        /// Provides a default layout for `PasswordRecovery` views.
        /// </summary>
        /// <param name="inflater"></param>
        /// <param name="container"></param>
        /// <param name="savedInstanceState"></param>
        /// <returns></returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // Inflate the layout for this fragment
            var root = inflater.Inflate(Resource.Layout.fragment_password_recovery, container, false);

            // Stored now and applied to the overlay when OnViewCreated creates it.
            BackgroundColor = DroidColors.BrandPrimary;

            // Looked up here and kept protected, so subclasses implementing IsBusy can show or
            // hide it.
            Blocker = root.FindViewById(Resource.Id.blocker);

            CloseButton = root.FindViewById<ImageButton>(Resource.Id.closeBtn);

            ContinueButton = root.FindViewById<Button>(Resource.Id.continueBtn);

            EmailAddressField = root.FindViewById<EditText>(Resource.Id.email_address_ed);

            CloseButton.Click += (a, b) => {
                this.Activity.Finish();
            };

            ContinueButton.Click += (a, b) => {
                // Trim removes surrounding whitespace, so a pasted address with stray spaces is
                // sent without them.
                viewModel.RecoverPassword(email: EmailAddressField.Text.Trim());
            };

            return root;
        }

        protected abstract PasswordRecoveryViewModel InitializeViewModel();

        #endregion


        #region IPasswordRecoveryViewManager

        /// <summary>
        /// Posts the action through the current Activity, so it depends on the fragment still being
        /// attached.
        /// </summary>
        public virtual void RunOnMainThread(Action action)
            => ActivityUtil.RunActionOnUiThread(Activity, action);

        /// <summary>
        /// Left to subclasses, which decide how to show the busy state, for example with Blocker.
        /// </summary>
        public abstract void IsBusy(bool busy);

        /// <summary>
        /// These dialogs are built where the method is called and do not switch threads themselves,
        /// so callers must be on the UI thread, for example by going through RunOnMainThread. The
        /// exception is not shown.
        /// </summary>
        public virtual void OnError(string title, string errorMessage, Exception ex) {
            new AlertDialog.Builder(Activity)
                .SetTitle(title)
                .SetMessage(errorMessage)
                .SetCancelable(false)
                .SetPositiveButton("OK", (sender, e) => {
                })
                .Show();
        }

        public virtual void OnSuccess(string title, string message) {
            // The dialog cannot be cancelled, so the user has to press OK, which finishes the
            // activity.
            new AlertDialog.Builder(Context)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton("OK", (sender, e) => {
                    // if the user hits ok just redirect them back to the login page
                        this.Activity.Finish();
                    
                })
                .Show();
        }

        #endregion
    }
}
