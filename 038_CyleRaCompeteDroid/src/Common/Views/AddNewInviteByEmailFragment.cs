/*
 * A form fragment collects or edits an email invitation: first name, last name, email, gender and
 * a handicap value. The first-name, last-name, gender and handicap controls appear only when the
 * view model asks for extra data; email is always shown. Every text change reruns ValidateFields,
 * which colours each field and enables or disables the add button. The gender picker opens a
 * bottom sheet, and RefreshSelectedGender takes the choice back, narrows the handicap range and
 * revalidates. AddBtnClick checks through the view model, then either passes the data to it and
 * runs DismissDialogAction, or shows an error label.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Features.Friends.ViewModels;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.ViewModels.ProfileScreen.Util;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class AddNewInviteByEmailFragment : CyleRa.Compete.Droid.Base.BaseFragment
    {
        public IAddInviteByEmail ViewModel { get; set; }

        /// <summary>
        /// When true, SetupView prefills the form from Guest and AddBtnClick edits Guest instead of
        /// creating a new invite.
        /// </summary>
        public bool Modify { get; set; }

        public GuestProfileSummary Guest { get; set; }

        public InviteEmailItem InviteItem { get; set; }

        public Action DismissDialogAction { get; set; }

        /// <summary>
        /// Stays null until a gender is picked. On add it is passed on as null, and on modify a
        /// null leaves Guest.Gender as it was.
        /// </summary>
        public Gender? genderSelected;

        /// <summary>
        /// Set by GenderEditTextClick. RefreshSelectedGender closes this sheet, so it must not run
        /// before the sheet has been opened.
        /// </summary>
        protected BaseBottomSheetDialogFragment genderBottomDialog;

        protected TextView nameLabel;
        protected TextView lastNameLabel;
        protected TextView emailLabel;
        protected TextView genderLabel;

        protected EditText nameEditText;
        protected EditText lastNameEditText;
        protected EditText emailEditText;
        protected TextView genderEditText;
        protected TextView errorLabel;

        protected TextView addBtn;

        public HandicapSliderView HandicapSliderView { get; protected set; }
        public LinearLayout HandicapContainerView { get; protected set; }

        /// <summary>
        /// The view model, the dismiss callback and the modify data are kept only as fields on the
        /// new instance, and SetupView reads them when the view is created.
        /// </summary>
        public static AddNewInviteByEmailFragment Instance(IAddInviteByEmail viewModel, Action dismissDialogAction,
                                                           bool modify = false, GuestProfileSummary guest = null)
        {
            var fragment = new AddNewInviteByEmailFragment();

            fragment.ViewModel = viewModel;
            fragment.Modify = modify;
            fragment.Guest = guest;
            fragment.DismissDialogAction = dismissDialogAction;

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.row_guest_invitation_email, container, false);
            SetupView(rootView);
            return rootView;
        }

        /// <summary>
        /// Unhooks the text and gender handlers. Any exception is swallowed, such as when the view
        /// was never created and the fields are still null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                nameEditText.TextChanged -= ValidateEditTextTextChanged;
                emailEditText.TextChanged -= ValidateEditTextTextChanged;
                genderEditText.Click -= GenderEditTextClick;
            }
            catch
            {
                // ignored
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters: addBtn, errorLabel and the handicap slider must exist before the modify
        /// prefill. Setting Text raises TextChanged, which runs ValidateFields against addBtn and
        /// errorLabel.
        /// </summary>
        protected virtual void SetupView(View view)
        {
            var description = view.FindViewById<TextView>(Resource.Id.guest_description_label);
            description.Text = ViewModel.GuestInviteSectionDescription;

            nameLabel = view.FindViewById<TextView>(Resource.Id.name_label);
            nameLabel.Text = TextResource.InviteByEmailFirstNameLabel;
            nameLabel.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            nameEditText = view.FindViewById<EditText>(Resource.Id.guest_name_edittext);
            nameEditText.TextChanged += ValidateEditTextTextChanged;
            nameEditText.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            lastNameLabel = view.FindViewById<TextView>(Resource.Id.last_name_label);
            lastNameLabel.Text = TextResource.InviteByEmailLastNameLabel;
            lastNameLabel.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            lastNameEditText = view.FindViewById<EditText>(Resource.Id.guest_last_name_edittext);
            lastNameEditText.TextChanged += ValidateEditTextTextChanged;
            lastNameEditText.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            emailLabel = view.FindViewById<TextView>(Resource.Id.email_label);
            emailLabel.Text = TextResource.InviteByEmailEmailLabel;

            emailEditText = view.FindViewById<EditText>(Resource.Id.guest_email_edittext);
            emailEditText.TextChanged += ValidateEditTextTextChanged;

            genderLabel = view.FindViewById<TextView>(Resource.Id.gender_label);
            genderLabel.Text = TextResource.InviteByEmailGenderLabel;
            genderLabel.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            genderEditText = view.FindViewById<TextView>(Resource.Id.guest_gender_edittext);
            genderEditText.Click += GenderEditTextClick;
            genderEditText.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            errorLabel = view.FindViewById<TextView>(Resource.Id.message_error_label);
            errorLabel.Visibility = ViewStates.Gone;

            var cancelBtn = view.FindViewById<TextView>(Resource.Id.cancel_btn);
            ThemingUtil.ApplyStyle(cancelBtn, ControlStyle.Negative);
            cancelBtn.Click += CancelBtnClick;

            addBtn = view.FindViewById<TextView>(Resource.Id.add_btn);
            ThemingUtil.ApplyStyle(addBtn);
            addBtn.Click += AddBtnClick;
            // Starts disabled. The ValidateFields call at the end sets the real state.
            addBtn.Clickable = false;

            addBtn.Text = ViewModel.GuestInviteSectionActionTitle;

            // Must run before the prefill, because the prefill writes HandicapSliderView.Value.
            SetupHandicapView(view);

            if (Modify)
            {
                nameEditText.Text = Guest?.FirstName;
                lastNameEditText.Text = Guest?.LastName;
                emailEditText.Text = Guest?.EmailAddress;
                // Falls back to 0 when Guest is null.
                HandicapSliderView.Value = Guest?.HandicapValue ?? 0;
                genderEditText.Text = Guest?.Gender.GetGenderName();

                addBtn.Text = TextResource.DialogActionSave;
            }

            // Run once more so an empty or prefilled form shows the right field colours and button
            // state even if no text was set.
            ValidateFields();
        }

        protected virtual void SetupHandicapView(View view)
        {
            HandicapContainerView = view.FindViewById<LinearLayout>(Resource.Id.handicap_value_container);
            HandicapSliderView = new HandicapSliderView(view);
            // Shown only with the other extra-data fields.
            HandicapContainerView.Visibility = ViewModel.IsExtraDataRequiered ? ViewStates.Visible : ViewStates.Gone;

            HandicapSliderView.StaticLabel.Text = "Handicap";
            HandicapSliderView.ValueLabel.SetTextColor(ColorUtil.GetColorFromResource(Context,
                                                                                      Resource.Color.dno_white));
            HandicapSliderView.IncreaseValueImage.SetColorFilter(ColorUtil.GetColorFromResource(Context,
                                                                                      Resource.Color.dno_white), Android.Graphics.PorterDuff.Mode.Multiply);
            HandicapSliderView.DecreaseValueImage.SetColorFilter(ColorUtil.GetColorFromResource(Context,
                                                                                      Resource.Color.dno_white), Android.Graphics.PorterDuff.Mode.Multiply);

            // The value starts at 0, and SetHandicapSliderRange then clamps it into the default
            // range.
            HandicapSliderView.Value = 0;

            SetHandicapSliderRange();
        }

        /// <summary>
        /// Looks up the range for the gender, using the enum default when gender is null, and
        /// clamps the current value into it. For example, with min 2 and max 10, a value of 0
        /// becomes 2 and a value of 12 becomes 10.
        /// </summary>
        public virtual void SetHandicapSliderRange(Mobile.Models.Enumerations.Gender? gender = null)
        {
            (float min, float max) = ResourceUtil.GetHandicapRange(gender.GetValueOrDefault());
            HandicapSliderView.MinValue = min;
            HandicapSliderView.MaxValue = max;

            if (HandicapSliderView.Value < min)
            {
                HandicapSliderView.Value = min;
            }

            if (HandicapSliderView.Value > max)
            {
                HandicapSliderView.Value = max;
            }
        }

        /// <summary>
        /// Builds a fresh bottom sheet on each tap, holding the view model's gender items. ShowNow
        /// adds it to the child fragment manager synchronously.
        /// </summary>
        protected virtual void GenderEditTextClick(object sender, EventArgs e)
        {
            genderBottomDialog = BaseBottomSheetDialogFragment.GetInstance();
            genderBottomDialog.Title = "Gender";
            var genderItems = new List<ViewItem>();
            genderItems.AddRange(ViewModel.GenderList);
            genderBottomDialog.Fragment = BaseListViewItemXFragment<GenderListViewItemAdapter>.Instance(genderItems, null);
            genderBottomDialog.ShowNow(ChildFragmentManager, "GenderListDialogTag");
        }

        /// <summary>
        /// Reads the trimmed text fields and verifies them through the view model. On success it
        /// adds or modifies the invite and runs the dismiss callback. On failure it shows which
        /// check failed and keeps the form open.
        /// </summary>
        protected void AddBtnClick(object sender, EventArgs e)
        {
            string name = nameEditText.Text.Trim();
            string lastname = lastNameEditText.Text.Trim();
            string email = emailEditText.Text.Trim();

            // The trim removes the joining space when one part is empty: "Ana" and "" give "Ana".
            string fullName = (name + " " + lastname).Trim();

            if (Modify)
            {
                // Guest is changed in place before any check, so it keeps the edited values even
                // when verification then fails.
                if (Guest != null)
                {
                    Guest.FirstName = name;
                    Guest.LastName = lastname;
                    Guest.EmailAddress = email;
                    Guest.HandicapValue = HandicapSliderView.Value;

                    if (genderSelected != null)
                    {
                        Guest.Gender = genderSelected.Value;
                    }
                }

                // Both checks receive the already updated Guest. The name check uses
                // Guest.GetName() rather than the text fields.
                bool modifyEmail = ViewModel.VerifyEmail(email, Guest);
                bool modifyName = ViewModel.VerifyName(Guest.GetName(), Guest);

                if (modifyName && modifyEmail)
                {
                    ViewModel.ModifiedInviteByEmail(Guest);
	                DismissDialogAction?.Invoke();
                }
                else 
                {
                    ShowMessageError(!modifyName, !modifyEmail);
                }
            }
            else
            {
                bool verifyNewInviteEmail = ViewModel.VerifyEmail(email);
                bool verifyNewInviteName = ViewModel.VerifyName(fullName);

                if (verifyNewInviteEmail && verifyNewInviteName)
                {
                    ViewModel.AddNewInviteByEmail(email, name, lastname, HandicapSliderView.Value, genderSelected);
	                DismissDialogAction?.Invoke();
                }
                else
                {
                    ShowMessageError(!verifyNewInviteName, !verifyNewInviteEmail);
                }
            }
        }

        /// <summary>
        /// The name message ends in a newline, so when both checks fail the two messages sit on
        /// separate lines. The label is hidden when neither check failed.
        /// </summary>
        protected virtual void ShowMessageError(bool showNameError, bool showEmailError)
        {
            string textError = string.Empty;

            if (showNameError)
            {
                textError = $"{TextResource.InviteByEmailErrorMessage1}\n";
            }

            if (showEmailError)
            {
                textError += $"{TextResource.InviteByEmailErrorMessage2}";
            }

            errorLabel.Text = textError;
            errorLabel.Visibility = string.IsNullOrWhiteSpace(textError) ? ViewStates.Gone : ViewStates.Visible;
        }

        protected void CancelBtnClick(object sender, EventArgs e)
        {
			DismissDialogAction?.Invoke();
        }

        protected void ValidateEditTextTextChanged(object sender, TextChangedEventArgs e)
        {
            ValidateFields();
        }

        /// <summary>
        /// Checks the form locally, paints each field gray or red, and makes the add button
        /// clickable with its normal style, or unclickable with the negative style. It also hides
        /// the error label, so any edit clears a shown error.
        /// </summary>
        protected virtual void ValidateFields()
        {
            bool valid = true;
            errorLabel.Visibility = ViewStates.Gone;

            // Name, last name and gender are checked only when they are shown. Name and last name
            // must be non-empty and not Invalid for PersonNameValidator. Gender only needs some
            // text.
            if (ViewModel.IsExtraDataRequiered)
            {
                var name = nameEditText.Text.Trim();
                var lastname = lastNameEditText.Text.Trim();

                var nameValidator = new Mobile.Validation.Data.Validators.PersonNameValidator();
                var nameResult = nameValidator.ValidateValue(name);
                var lastnameResult = nameValidator.ValidateValue(lastname);

                if (string.IsNullOrEmpty(name) || nameResult == CyleRa.Mobile.Validation.Data.ValidationReason.Invalid)
                {
                    valid = false;
                    EditTextStyle(nameEditText, false);
                }
                else
                {
                    EditTextStyle(nameEditText, true);
                }

                if (string.IsNullOrEmpty(lastname) || lastnameResult == CyleRa.Mobile.Validation.Data.ValidationReason.Invalid)
                {
                    valid = false;
                    EditTextStyle(lastNameEditText, false);
                }
                else
                {
                    EditTextStyle(lastNameEditText, true);
                }

                if (string.IsNullOrEmpty(genderEditText.Text))
                {
                    valid = false;
                    EditTextStyle(genderEditText, false);
                }
                else
                {
                    EditTextStyle(genderEditText, true);
                }
            }

            var email = emailEditText.Text.Trim();
            var emailValidator = new Mobile.Validation.Data.Validators.EmailValidator();
            bool verifyEmail = emailValidator.VerifyEmail(email);

            // Email fails when it is non-empty and malformed, or when it is empty while extra data
            // is not required. With extra data required, an empty email passes; for example, a
            // filled name, last name and gender with no email leaves the button enabled.
            if (!string.IsNullOrEmpty(email) && !verifyEmail ||
                !ViewModel.IsExtraDataRequiered && string.IsNullOrEmpty(email))
            {
                valid = false;
                EditTextStyle(emailEditText, false);
            }
            else
            {
                EditTextStyle(emailEditText, true);
            }

            if (valid)
            {
                addBtn.Clickable = true;
                ThemingUtil.ApplyStyle(addBtn);
            } 
            else 
            {
                addBtn.Clickable = false;
                ThemingUtil.ApplyStyle(addBtn, ControlStyle.Negative);
            }
        }

        /// <summary>
        /// Validity is shown only through the bottom-border background drawable.
        /// </summary>
        protected virtual void EditTextStyle(View view, bool valid)
        {
            view.SetBackgroundResource(
                valid ? Resource.Drawable.rounded_border_bottom_gray : Resource.Drawable.rounded_border_bottom_red);
        }

        /// <summary>
        /// Records the chosen gender, closes the sheet opened by GenderEditTextClick and shows the
        /// gender's name. It then converts the gender for the handicap range lookup and
        /// revalidates, since gender is a required field.
        /// </summary>
        public void RefreshSelectedGender(CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender gender)
        {
            genderSelected = gender;

            genderBottomDialog.CloseFragmentAction.Invoke();
            genderEditText.Text = gender.GetGenderName();

            SetHandicapSliderRange(gender.ToGender());
            ValidateFields();
        }
    }
}
