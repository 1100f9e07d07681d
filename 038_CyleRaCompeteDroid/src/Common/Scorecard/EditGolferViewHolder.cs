/*
 * Shows an inline form in a list row for editing a golfer's first name, last name, email and
 * gender. The constructor calls SetupView, which finds the views, sets hints and button styles,
 * and subscribes the three text fields to ValidateTextChanged. Each text change then runs
 * ValidateFields, which restyles each input and enables or greys out Save. SetUI fills the fields
 * from an EditGolferItem and points Save and Cancel at that item's actions. Gender is a two-way
 * toggle kept in SelectedGender, and Dispose removes the handlers that SetupView added.
 */
using System;
using Android.Content.Res;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Droid.Common.Scorecard
{
    public class EditGolferViewHolder : RecyclerView.ViewHolder
    {
        #region Protected Fields

        protected TextInputLayout firstNameLayout;
        protected TextInputLayout lastNameLayout;
        protected TextInputLayout emailLayout;
        protected TextInputLayout genderLayout;

        protected EditText nameEditText, lastNameEditText, emailEditText;
        protected TextView genderEditText, errorLabel, emailErrorLabel, nameErrorLabel;
        protected ColorStateList defaultHintTextColor;

        protected ImageView UpArrowImageView { get; set; }
        protected ImageView DownArrowImageView { get; set; }
        
        protected Button CancelBtn { get; set; }
        protected Button SaveBtn { get; set; }

        /// <summary>
        /// Kept so the next SetUI call can detach this exact delegate before attaching a new one;
        /// otherwise a recycled row would fire every earlier bind's action on one tap.
        /// </summary>
        private EventHandler saveClickHandler;
        private EventHandler cancelClickHandler;

        #endregion

        #region Constructor

        public EditGolferViewHolder(
            View itemView) : base(itemView)
        {
            SetupView(itemView);
        }

        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Source of truth for gender; the gender TextView only mirrors it, and Save passes this
        /// value rather than the displayed text.
        /// </summary>
        public Gender SelectedGender { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each call replaces the Save and Cancel handlers of the previous bind, so one tap only
        /// invokes the actions of the item bound last.
        /// </summary>
        public virtual void SetUI(EditGolferItem item)
        {
            // Assigning Text fires TextChanged, so ValidateFields runs during the bind and Save's
            // state matches the bound data.
            nameEditText.Text = item.FirstName;
            lastNameEditText.Text = item.LastName;
            emailEditText.Text = item.EmailAddress;
            SelectedGender = item.Gender;
            // Any value other than Male is shown as Female.
            genderEditText.Text = SelectedGender == Gender.Male ? TextResource.Male : TextResource.Female;

            if (saveClickHandler != null)
                SaveBtn.Click -= saveClickHandler;
            // The lambda reads the fields when tapped, not when bound, so it sends what the user
            // typed; the text is passed untrimmed even though validation trims it.
            saveClickHandler = (s, e) =>
            {
                item.UpdateGolferAction.Invoke(
                    nameEditText.Text,
                    lastNameEditText.Text,
                    emailEditText.Text,
                    SelectedGender);
            };
            SaveBtn.Click += saveClickHandler;

            if (cancelClickHandler != null)
                CancelBtn.Click -= cancelClickHandler;
            cancelClickHandler = (s, e) => item.CancelAction.Invoke();
            CancelBtn.Click += cancelClickHandler;
        }

        #endregion
        
        
        #region Protected Methods

        protected virtual void SetupView(View view)
        {
            // First Name Edit
            firstNameLayout = view.FindViewById<TextInputLayout>(Resource.Id.PlayerEditFirstNameInput);
            firstNameLayout.Hint = TextResource.InviteByEmailFirstNameLabel;

            nameEditText = view.FindViewById<EditText>(Resource.Id.PlayerEditFirstNameEditText);
            nameEditText.TextChanged += ValidateTextChanged;

            // Last Name Edit
            lastNameLayout = view.FindViewById<TextInputLayout>(Resource.Id.PlayerEditLastNameInput);
            lastNameLayout.Hint = TextResource.InviteByEmailLastNameLabel;
            lastNameEditText = view.FindViewById<EditText>(Resource.Id.PlayerEditLastNameEditText);
            lastNameEditText.TextChanged += ValidateTextChanged;

            //Email Edit
            emailLayout = view.FindViewById<TextInputLayout>(Resource.Id.PlayerEditEmailInput);
            emailLayout.Hint = TextResource.InviteByEmailEmailLabel;
            // Captured from the email layout only, yet passed as the restore colour for all three
            // validated layouts.
            defaultHintTextColor = emailLayout.DefaultHintTextColor;
            emailEditText = view.FindViewById<EditText>(Resource.Id.PlayerEditEmailEditText);
            emailEditText.TextChanged += ValidateTextChanged;
            // The handler ignores which action was raised, so any editor action clears focus and
            // hides the keyboard.
            emailEditText.EditorAction += OnEmailEditorAction;
            emailEditText.ImeOptions = ImeAction.Done;

            // Gender Edit
            genderLayout = view.FindViewById<TextInputLayout>(Resource.Id.genderInput);
            genderLayout.Hint = TextResource.InviteByEmailGenderLabel;
            genderEditText = view.FindViewById<TextView>(Resource.Id.PlayerEditGenderEditText);
            // Placeholder shown until SetUI assigns the bound gender.
            genderEditText.Text = TextResource.Male;
            // Gaining focus toggles the value just as a tap does, so moving into the field also
            // flips the gender.
            genderEditText.FocusChange += GenderGainFocusListener;
            genderEditText.Click += GenderEditTextClick;

            // Error Labels
            errorLabel = view.FindViewById<TextView>(Resource.Id.errorLabel);
            // All three labels start hidden; ValidateFields hides errorLabel again on every pass
            // and hands the other two to ValidateEmail.
            errorLabel.Visibility = Android.Views.ViewStates.Gone;
            emailErrorLabel = view.FindViewById<TextView>(Resource.Id.emailErrorMessage);
            emailErrorLabel.Visibility = Android.Views.ViewStates.Gone;
            nameErrorLabel = view.FindViewById<TextView>(Resource.Id.NameErrorMessage);
            nameErrorLabel.Visibility = Android.Views.ViewStates.Gone;

            // Buttons
            SaveBtn = view.FindViewById<Button>(Resource.Id.SaveBtn);
            SaveBtn.Text = TextResource.DialogActionSave;
            Util.ThemingUtil.ApplyStyle(SaveBtn,
                CyleRa.Compete.Util.ControlStyle.PrimaryButton,
                CyleRa.Compete.Util.TextStyle.PrimaryButton);

            CancelBtn = view.FindViewById<Button>(Resource.Id.cancelBtn);
            CancelBtn.Text = TextResource.DialogActionCancel;
            Util.ThemingUtil.ApplyStyle(CancelBtn,
                CyleRa.Compete.Util.ControlStyle.DefaultButton,
                CyleRa.Compete.Util.TextStyle.PrimaryButton);

            // Gender Drop Down Arrows
            UpArrowImageView = view.FindViewById<ImageView>(Resource.Id.upArrow);
            UpArrowImageView.SetImageResource(Resource.Drawable.arrowheadup);
            DownArrowImageView = view.FindViewById<ImageView>(Resource.Id.DownArrow);
            DownArrowImageView.SetImageResource(Resource.Drawable.arrowheaddown);
        }

        protected void ValidateTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            ValidateFields();
        }
        
        protected virtual void OnEmailEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            emailEditText.ClearFocus();
            HideKeyboard();
        }

        protected virtual void GenderGainFocusListener(object sender, View.FocusChangeEventArgs e)
        {
            // Only gaining focus toggles; losing focus does nothing.
            if (e.HasFocus)
                GenderEditTextClick(null, null);
        }

        protected virtual void GenderEditTextClick(object sender, EventArgs e)
        {
            // Two-way toggle: Female becomes Male and anything else becomes Female, so a bound
            // Male row turns Female on its first tap.
            if (SelectedGender == Gender.Female)
            {
                genderEditText.Text = TextResource.Male;
                SelectedGender = Gender.Male;
            }
            else
            {
                genderEditText.Text = TextResource.Female;
                SelectedGender = Gender.Female;
            }
            // Hiding the keyboard also clears focus on the row, which keeps the gender field from
            // holding focus.
            HideKeyboard();
        }
        
        protected virtual void HideKeyboard()
        {
            try
            {
                // Any exception here, such as a missing context or window token, is swallowed, so
                // the keyboard may stay open with no error raised.
                InputMethodManager inputMethodManager = (InputMethodManager)ItemView.Context.GetSystemService(Android.Content.Context.InputMethodService);
                var token = ItemView?.RootView?.WindowToken;
                inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
                ItemView?.ClearFocus();
            }
            catch { }  // Fail silently
        }

        /// <summary>
        /// Runs on every keystroke in any of the three text fields; valid starts true and each
        /// failed check sets it false, so Save is enabled only when every check passes.
        /// </summary>
        protected virtual void ValidateFields()
        {
            var valid = true;
            errorLabel.Visibility = ViewStates.Gone;

            //name validation
            var firstName =this.nameEditText.Text.Trim();
            var lastName= this.lastNameEditText.Text.Trim();
            var personValidator = new PersonNameValidator();
            var result = personValidator.ValidateValue(firstName);
            var lastNameResult = personValidator.ValidateValue(lastName);
            // Only an empty name or the PersonNameContainsCharacters reason counts as invalid; any
            // other reason from the validator still styles the field as valid.
            if (string.IsNullOrEmpty(firstName) || result == ValidationReason.PersonNameContainsCharacters)
            {
                valid = false;
                AddNewInviteByEmailFragment.EditTextStyle(
                    this.firstNameLayout,
                    false,
                    this.ItemView.Context,
                    defaultHintTextColor);
            }
            else
            {
                AddNewInviteByEmailFragment.EditTextStyle(
                        this.firstNameLayout,
                        true,
                        this.ItemView.Context,
                        defaultHintTextColor);
            }
            //last name validation
            if (string.IsNullOrEmpty(lastName) || lastNameResult == ValidationReason.PersonNameContainsCharacters)
            {
                valid = false;
                AddNewInviteByEmailFragment.EditTextStyle(
                    this.lastNameLayout,
                    false,
                    this.ItemView.Context,
                    defaultHintTextColor);
            }
            else
            {
                AddNewInviteByEmailFragment.EditTextStyle(
                    this.lastNameLayout,
                    true,
                    this.ItemView.Context,
                    defaultHintTextColor);
            }
            
            //email validation
            valid = valid && AddNewInviteByEmailFragment.ValidateEmail(emailEditText, true, emailLayout, this.ItemView.Context, defaultHintTextColor,true, nameErrorLabel,emailErrorLabel);
            
            // Save is both made unclickable and restyled as a default button when invalid, so its
            // look matches whether it responds.
            if (valid)
            {
                SaveBtn.Clickable = true;
                Util.ThemingUtil.ApplyStyle(SaveBtn,
                   CyleRa.Compete.Util.ControlStyle.PrimaryButton,
                    CyleRa.Compete.Util.TextStyle.PrimaryButton);
            }
            else
            {
                SaveBtn.Clickable = false;
                Util.ThemingUtil.ApplyStyle(SaveBtn,
                    CyleRa.Compete.Util.ControlStyle.DefaultButton,
                    CyleRa.Compete.Util.TextStyle.PrimaryButton);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The try ensures base.Dispose still runs if a view is already gone; the Save and
            // Cancel handlers from SetUI are not detached here.
            try
            {
                nameEditText.TextChanged -= ValidateTextChanged;
                lastNameEditText.TextChanged -= ValidateTextChanged;
                emailEditText.TextChanged -= ValidateTextChanged;
                emailEditText.EditorAction -= OnEmailEditorAction;
                genderEditText.Click -= GenderEditTextClick;
                genderEditText.FocusChange -= GenderGainFocusListener;
            }
            catch { }

            base.Dispose(disposing);
        }

        #endregion
    }
}
