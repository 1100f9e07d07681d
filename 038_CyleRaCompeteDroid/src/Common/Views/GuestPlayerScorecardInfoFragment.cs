/*
 * Shows a guest's name and e-mail in an editable field, checks the text on every change, and on
 * accept writes the trimmed address back to the guest before handing the scorecard to the view
 * model. Instance fills the fragment's properties. OnCreateView inflates the layout, and SetupView
 * finds the controls, wires the handlers and runs a first validation. ValidateFields keeps the
 * field's background and the accept button's style and clickability in step with the current text.
 * Both buttons finish by calling DismissDialogAction, so closing the dialog is left to whoever
 * supplied that action.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Base;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Validation.Data.Validators;

namespace CyleRa.Compete.Droid.Common.Views
{
    /// <summary>
    /// Dialog body for adding or editing a guest player's e-mail. GuestInfo and ViewModel must be
    /// set, through Instance, before the view is created, because SetupView and ValidateFields read
    /// them directly; recreated by the system without them, the fragment closes its sheet.
    /// </summary>
    public class GuestPlayerScorecardInfoFragment : BaseFragment
    {
        public PlayerScorecard GuestInfo { get; internal set; }

        public RoundScorecardViewModel ViewModel { get; internal set; }

        public Action DismissDialogAction { get; set; }


        protected EditText guestEmailField;
        protected TextView acceptBtn;


        public static GuestPlayerScorecardInfoFragment Instance(
            RoundScorecardViewModel viewModel,
            Action dismissDialogAction,
            PlayerScorecard guestInfo)
        {
            GuestPlayerScorecardInfoFragment fragment = new GuestPlayerScorecardInfoFragment();
            fragment.ViewModel = viewModel;
            fragment.DismissDialogAction = dismissDialogAction;
            fragment.GuestInfo = guestInfo;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only ViewModel is checked here. The parent is dismissed only when it is a
            // DialogFragment, and returning null leaves the fragment with no view.
            if (ViewModel == null)
            {
                (ParentFragment as AndroidX.Fragment.App.DialogFragment)?.DismissAllowingStateLoss();
                return null;
            }

            View view = inflater.Inflate(Resource.Layout.dialog_guest_player_scorecard_info, container, false);
            SetupView(view);
            return view;
        }

        protected virtual void SetupView(View view)
        {
            TextView popupSubtitleLabel = view.FindViewById<TextView>(Resource.Id.popupSubtitleLabel);
            ImageView playerImage = view.FindViewById<ImageView>(Resource.Id.playerImage);
            TextView playerNameLabel = view.FindViewById<TextView>(Resource.Id.playerNameLabel);
            guestEmailField = view.FindViewById<EditText>(Resource.Id.guestEmailField);
            TextView cancelBtn = view.FindViewById<TextView>(Resource.Id.cancelBtn);
            acceptBtn = view.FindViewById<TextView>(Resource.Id.acceptBtn);

            // update values
            popupSubtitleLabel.Text = TextResource.ScorecardGuestPopupShareSubtitle;
            // The handler is attached before guestEmailField.Text is set below, so that assignment
            // already runs ValidateFields. acceptBtn has been found by then, which ValidateFields
            // needs.
            guestEmailField.TextChanged += ValidateEditTextTextChanged;
            cancelBtn.ApplyStyle(ControlStyle.TextSecondary);
            cancelBtn.Text = "Cancel";
            cancelBtn.Click += CancelBtnClick;
            acceptBtn.ApplyStyle(ControlStyle.Primary);
            acceptBtn.Text = TextResource.DialogActionSave;
            acceptBtn.Click += AcceptBtnClick;
            playerNameLabel.Text = PlayerProfileUtil.GetName(GuestInfo.Player);
            guestEmailField.Text = GuestInfo.Player.Email;
            
            // Sets the first button state. For an unchanged stored address isEdited is false, so
            // accept starts disabled.
            ValidateFields();
        }

        protected virtual void ValidateEditTextTextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateFields();
        }

        protected virtual void AcceptBtnClick(object sender, EventArgs e)
        {
            // Trimming here matches the trimmed text that ValidateFields checked, so surrounding
            // spaces are neither saved nor counted as an edit.
            this.GuestInfo.Player.Email = guestEmailField.Text.Trim();
            // The view model is updated before the dismiss action runs, so the change is handed
            // over even if dismissing tears the fragment down.
            ViewModel.UpdateGuestPlayerRound(GuestInfo);
            DismissDialogAction?.Invoke();
        }

        protected virtual void CancelBtnClick(object sender, EventArgs e)
        {
            DismissDialogAction?.Invoke();
        }

        protected virtual void ValidateFields()
        {
            bool isValid = true;
            string field = guestEmailField.Text.Trim();
            var emailValidator = new EmailValidator();
            var isValidEmail = emailValidator.VerifyEmail(field);
            if (!string.IsNullOrEmpty(field))
            {
                if (!isValidEmail || !ViewModel.IsValidGuestEmail(field))
                {
                    isValid = false;
                    TextFieldStyle(guestEmailField, false);
                }
                else
                {
                    TextFieldStyle(guestEmailField, true);
                }
            }
            else
            {
                TextFieldStyle(guestEmailField, true);
            }

            // A null stored e-mail never equals the text, so any non-empty entry counts as an edit
            // for a guest without an address.
            bool isEdited = !field.Equals(GuestInfo?.Player?.Email, StringComparison.InvariantCultureIgnoreCase);

            if (!(isValid && (!string.IsNullOrEmpty(field) && isEdited)))
            {
                // Setting Clickable to false is what stops the taps; the Disabled style only makes
                // that state visible.
                acceptBtn.Clickable = false;
                acceptBtn.ApplyStyle(ControlStyle.Disabled);
            }
            else
            {
                acceptBtn.Clickable = true;
                acceptBtn.ApplyStyle(ControlStyle.Primary);
            }
        }

        /// <summary>
        /// The background drawable is the only error indication; no message text is set.
        /// </summary>
        protected virtual void TextFieldStyle(EditText field, bool valid)
        {
            if (valid)
            {
                field.SetBackgroundResource(Resource.Drawable.edittext_background);
            }
            else
            {
                field.SetBackgroundResource(Resource.Drawable.edittext_background_invalid);
            }
        }
    }
}
