/*
 * Android profile form for a customer, with editable text fields for personal and address details.
 * SetupView looks up thirteen EditText fields and their TextInputLayout wrappers by resource id.
 * Initialize then tags each field with its UserProfileField value and sets its hint, and starts
 * the form read-only. SetReadOnly switches the editable fields on or off, but never touches email
 * and date of birth, so those two stay disabled. Gender, country, state and golf handicap are
 * null-checked everywhere, so a layout may leave them out, but the other nine fields must be
 * present.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using CyleRa.Social.Droid;
using TextControlType = CyleRa.Social.ViewModels.ProfileScreen.UserProfileField;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using EditTextStyle = CyleRa.Mobile.Social.Droid.ProfileScreen.Util.EditTextStyle;
using Resource = CyleRa.Social.Droid.Resource;
using ProfileResource = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    /// <summary>
    /// Every field and layout below is assigned only in SetupView, and is null until then or when
    /// the inflated layout lacks that id.
    /// </summary>
    public class CustomerProfileView : BaseUserProfileView
    {
        /// <summary>
        /// The setters are protected, so a subclass can assign a different view to any of these
        /// properties.
        /// </summary>
        public EditText FirstNameField { get; protected set; }
        public EditText LastNameField { get; protected set; }
        public EditText EmailAddressField { get; protected set; }
        public EditText GenderField { get; protected set; }
        public EditText PhoneNumberField { get; protected set; }
        public EditText DateOfBirthField { get; protected set; }
        public EditText UsernameField { get; protected set; }
        public EditText AddressLine1Field { get; protected set; }
        public EditText CountryField { get; protected set; }
        public EditText StateProvinceField { get; protected set; }
        public EditText CityField { get; protected set; }
        public EditText PostalCodeField { get; protected set; }
        public EditText GolfHandicapField { get; protected set; }

        /// <summary>
        /// Each layout wraps the field with the matching name and carries that field's hint.
        /// </summary>
        public TextInputLayout FirstNameFieldLayout { get; protected set; }
        public TextInputLayout LastNameFieldLayout { get; protected set; }
        public TextInputLayout EmailAddressFieldLayout { get; protected set; }
        public TextInputLayout GenderFieldLayout { get; protected set; }
        public TextInputLayout PhoneNumberFieldLayout { get; protected set; }
        public TextInputLayout DateOfBirthFieldLayout { get; protected set; }
        public TextInputLayout UsernameFieldLayout { get; protected set; }
        public TextInputLayout AddressLine1FieldLayout { get; protected set; }
        public TextInputLayout CountryFieldLayout { get; protected set; }
        public TextInputLayout StateProvinceFieldLayout { get; protected set; }
        public TextInputLayout CityFieldLayout { get; protected set; }
        public TextInputLayout PostalCodeFieldLayout { get; protected set; }
        public TextInputLayout GolfHandicapFieldLayout { get; protected set; }

        /// <summary>
        /// All three constructors only forward to the base class, matching the ways Android creates
        /// a view from code or from XML.
        /// </summary>
        public CustomerProfileView(Context context) : base(context)
        {
        }

        public CustomerProfileView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomerProfileView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void SetupView()
        {
            base.SetupView();

            // FindViewById returns null when the id is absent from this view's hierarchy, which is
            // how the optional fields come to be null.
            FirstNameField = FindViewById<EditText>(Resource.Id.firstNameField);
            LastNameField = FindViewById<EditText>(Resource.Id.lastNameField);
            EmailAddressField = FindViewById<EditText>(Resource.Id.emailAddressField);
            GenderField = FindViewById<EditText>(Resource.Id.genderField);
            PhoneNumberField = FindViewById<EditText>(Resource.Id.phoneNumberField);
            DateOfBirthField = FindViewById<EditText>(Resource.Id.dateOfBirthField);
            UsernameField = FindViewById<EditText>(Resource.Id.usernameField);
            AddressLine1Field = FindViewById<EditText>(Resource.Id.addressLine1Field);
            CountryField = FindViewById<EditText>(Resource.Id.countryField);
            StateProvinceField = FindViewById<EditText>(Resource.Id.stateField);
            CityField = FindViewById<EditText>(Resource.Id.cityField);
            PostalCodeField = FindViewById<EditText>(Resource.Id.postalCodeField);
            GolfHandicapField = FindViewById<EditText>(Resource.Id.handicapField);

            // The hint code assumes that a layout exists whenever its field does, because the null
            // checks test only the field.
            FirstNameFieldLayout = FindViewById<TextInputLayout>(Resource.Id.firstNameFieldLayout);
            LastNameFieldLayout = FindViewById<TextInputLayout>(Resource.Id.lastNameFieldLayout);
            EmailAddressFieldLayout = FindViewById<TextInputLayout>(Resource.Id.emailAddressFieldLayout);
            GenderFieldLayout = FindViewById<TextInputLayout>(Resource.Id.genderFieldLayout);
            PhoneNumberFieldLayout = FindViewById<TextInputLayout>(Resource.Id.phoneNumberFieldLayout);
            DateOfBirthFieldLayout = FindViewById<TextInputLayout>(Resource.Id.dateOfBirthFieldLayout);
            UsernameFieldLayout = FindViewById<TextInputLayout>(Resource.Id.usernameFieldLayout);
            AddressLine1FieldLayout = FindViewById<TextInputLayout>(Resource.Id.addressLine1FieldLayout);
            CountryFieldLayout = FindViewById<TextInputLayout>(Resource.Id.countryFieldLayout);
            StateProvinceFieldLayout = FindViewById<TextInputLayout>(Resource.Id.stateFieldLayout);
            CityFieldLayout = FindViewById<TextInputLayout>(Resource.Id.cityFieldLayout);
            PostalCodeFieldLayout = FindViewById<TextInputLayout>(Resource.Id.postalCodeFieldLayout);
            GolfHandicapFieldLayout = FindViewById<TextInputLayout>(Resource.Id.handicapFieldLayout);
        }

        /// <summary>
        /// Tags and hints are set before read-only mode is applied, so the form starts fully
        /// labelled and locked.
        /// </summary>
        protected override void Initialize()
        {
            SetupTextFields();
            SetReadOnly(true);
        }

        /// <summary>
        /// A field's Tag holds the integer value of its UserProfileField member, so code that gets
        /// only the view can tell which profile field it is. A subclass can override this method to
        /// configure a different set of fields.
        /// </summary>
        protected virtual void SetupTextFields()
        {
            FirstNameField.Tag = (int) TextControlType.FirstName;
            FirstNameFieldLayout.Hint = ProfileResource.FirstName;

            LastNameField.Tag = (int) TextControlType.LastName;
            LastNameFieldLayout.Hint = ProfileResource.LastName;

            EmailAddressField.Tag = (int) TextControlType.EmailAddress;
            // The email field is disabled and styled here once. SetReadOnly leaves it out, so it
            // stays disabled even when the rest of the form becomes editable.
            SetEnabled(EmailAddressField, false);
            EditTextStyle.SetBlueStyle(EmailAddressField, false);
            EmailAddressFieldLayout.Hint = ProfileResource.EmailAddress;

            PhoneNumberField.Tag = (int) TextControlType.PhoneNumber;
            PhoneNumberFieldLayout.Hint = ProfileResource.PhoneNumber;

            DateOfBirthField.Tag = (int) TextControlType.DateOfBirth;
            // Date of birth is disabled by setting Enabled directly rather than through
            // SetEnabled. Like email, it is missing from SetReadOnly, so it stays locked in every
            // mode.
            DateOfBirthField.Enabled = false;
            EditTextStyle.SetBlueStyle(DateOfBirthField, false);
            DateOfBirthFieldLayout.Hint = ProfileResource.DateOfBirth;

            UsernameField.Tag = (int) TextControlType.Username;
            UsernameFieldLayout.Hint = ProfileResource.Username;

            AddressLine1Field.Tag = (int) TextControlType.AddressLine1;
            AddressLine1FieldLayout.Hint = ProfileResource.AddressLine1;

            CityField.Tag = (int) TextControlType.City;
            CityFieldLayout.Hint = ProfileResource.City;

            PostalCodeField.Tag = (int) TextControlType.PostalCode;
            PostalCodeFieldLayout.Hint = ProfileResource.PostalCode;

            // These four fields are optional, so each is tagged and given a hint only when the
            // lookup found it.
            if (GenderField != null)
            {
                GenderField.Tag = (int) TextControlType.Gender;
                GenderFieldLayout.Hint = ProfileResource.Gender;
            }

            if (CountryField != null)
            {
                CountryField.Tag = (int)TextControlType.Country;
                CountryFieldLayout.Hint = ProfileResource.Country;
            }

            if (StateProvinceField != null)
            {
                StateProvinceField.Tag = (int) TextControlType.State;
                StateProvinceFieldLayout.Hint = ProfileResource.StateOrProvince;
            }

            if (GolfHandicapField != null)
            {
                GolfHandicapField.Tag = (int) TextControlType.GolfHandicap;
                GolfHandicapFieldLayout.Hint = ProfileResource.GolfHandicap;
            }
        }

        /// <summary>
        /// Switches only the user-editable fields. For example, SetReadOnly(false) enables the
        /// seven fields that are always present, plus whichever of gender, state, country and
        /// handicap were found, and leaves email and date of birth disabled.
        /// </summary>
        protected override void SetReadOnly(bool isReadOnly)
        {
            var editable = !isReadOnly;

            // The lambda captures editable, so every call below applies the same state through the
            // base class's SetEnabled.
            Action<View> SetEditable = (view) => SetEnabled(view, editable);

            SetEditable(FirstNameField);
            SetEditable(LastNameField);
            SetEditable(PhoneNumberField);
            SetEditable(UsernameField);
            SetEditable(AddressLine1Field);
            SetEditable(CityField);
            SetEditable(PostalCodeField);

            // The same optional fields are checked again here, so a layout without them can still
            // switch modes without a NullReferenceException.
            if (GenderField != null)
            {
                SetEditable(GenderField);
            }

            if (StateProvinceField != null)
            {
                SetEditable(StateProvinceField);
            }

            if (CountryField != null)
            {
                SetEditable(CountryField);
            }

            if (GolfHandicapField != null)
            {
                SetEditable(GolfHandicapField);
            }
        }
    }
}
