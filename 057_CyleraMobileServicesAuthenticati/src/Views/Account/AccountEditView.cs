/*
 * Provides an abstract Android fragment that lets the user view and edit their own profile. A
 * subclass supplies the validation and location lookup services and the not-authenticated
 * callback. OnCreate hands this fragment to a new AccountEditViewModel and to a
 * CountryStateDataService. OnViewCreated finds and wires every widget, and only then calls
 * ViewModel.Initialize; after that, the public On... methods apply profile, country, state and
 * error results on the UI thread. User edits flow the other way: text, spinner, date and slider
 * handlers write directly into ViewModel.UserProfile and mark the form dirty, which enables the
 * update button. A text flag and a one-shot flag per spinner keep the fragment's own programmatic
 * updates from counting as edits.
 */
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.Common;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Services.CountryStateDataService;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Account
{
    /// <summary>
    /// Represents a *basic* view allowing the user to view and manage their own profile information;
    /// it will interface with the <see cref="AccountEditViewModel"/> to provide all of the underlying
    /// functionality.
    /// </summary>
    public abstract class AccountEditView : Fragment, IAccountEditViewManager, ICountryStateDataHandler
    {
        //
        // Constants
        //
        
        public const string CourseGPSModeKey = "CourseGPSModeKey";
        public const int CourseGPSModeRequestCode = 1;
        
        
        //
        // Fields
        //
        
        private bool viewLoaded = false;
        /// <summary>
        /// Starts as Default, so every field shows until EditingMode is changed.
        /// </summary>
        private AccountEditingMode _editingMode = AccountEditingMode.Default;
        /// <summary>
        /// True only while IgnoreTextChanges runs its action. OnTextFieldEditingChanged returns
        /// early while it is set, so text filled in from a loaded profile neither writes back nor
        /// marks the form dirty.
        /// </summary>
        private bool _ignoreTextChanges = false;
        /// <summary>
        /// Keyed by spinner view Id. An entry set by IgnoreSpinnerChanges is removed by the next
        /// ItemSelected event for that spinner, so each call swallows exactly one selection event.
        /// </summary>
        private IDictionary<int, bool> _ignoreSpinnerChanges = new Dictionary<int, bool>();
        /// <summary>
        /// The adapters are created lazily by the Get...Adapter helpers, which SetupTextFields
        /// calls first, so they exist before any data callback writes their Data.
        /// OnSpinnerItemSelected also compares each spinner's adapter to these instances by
        /// reference to tell the spinners apart.
        /// </summary>
        private GenderAdapter genderAdapter = null;
        private CountryAdapter countryAdapter = null;
        private StateProvinceAdapter stateProvinceAdapter = null;
        /// <summary>
        /// Only the first state/province list restores the saved selection. Lists that arrive
        /// later, after OnCountryChanged has cleared the stored code, leave the choice to the user.
        /// </summary>
        private bool isInitialStateProvinceLoad = true;
        
        
        //
        // Callbacks - These must be defined by the client app
        //
        
        // Callbacks (must be overridden by child)
        public abstract void OnNotAuthenticated();
        
        
        //
        // Properties - These must be defined by the client app
        //
        
        // Services (must be overridden by child)
        protected abstract AccountValidationService AccountValidationService { get; }
        /// <summary>
        /// Both services are read in OnCreate, before any view exists, so a subclass must be able
        /// to return them by then. AccountValidationService is also used later to build error text.
        /// </summary>
        protected abstract ILocationLookupService LocationLookupService { get; }
        
        // Layout
        #region -- Layout properties

        // Common
        protected SwipeRefreshLayout LoadingIndicator { get; private set; }
        /// <summary>
        /// Its enabled state always mirrors HasUnsavedChanges, because SetHasUnsavedChanges sets
        /// both together.
        /// </summary>
        protected Button UpdateProfileButton { get; private set; }

        // Fields
        protected EditText FirstNameField { get; private set; }
        protected EditText LastNameField { get; private set; }
        protected EditText EmailAddressField { get; private set; }
        protected EditText PhoneNumberField { get; private set; }
        protected EditText DateOfBirthField { get; private set; }
        protected EditText UsernameField { get; private set; }
        protected EditText AddressLine1Field { get; private set; }
        protected EditText CityField { get; private set; }
        protected EditText PostalCodeField { get; private set; }
        
        // Text field input layouts (labels)
        protected TextInputLayout FirstNameFieldLayout { get; private set; }
        protected TextInputLayout LastNameFieldLayout { get; private set; }
        protected TextInputLayout EmailAddressFieldLayout { get; private set; }
        protected TextInputLayout PhoneNumberFieldLayout { get; private set; }
        protected TextInputLayout DateOfBirthFieldLayout { get; private set; }
        protected TextInputLayout UsernameFieldLayout { get; private set; }
        protected TextInputLayout AddressLine1FieldLayout { get; private set; }
        protected TextInputLayout CityFieldLayout { get; private set; }
        protected TextInputLayout PostalCodeFieldLayout { get; private set; }
        
        // Spinners
        protected Spinner GenderSpinner { get; private set; }
        protected Spinner CountrySpinner { get; private set; }
        /// <summary>
        /// Each spinner gets its adapter only when its data arrives: gender when the profile is
        /// received, and country and state/province from the data service callbacks.
        /// </summary>
        protected Spinner StateProvinceSpinner { get; private set; }

        // Handicap
        protected HandicapSliderView HandicapSliderView { get; private set; }
        protected LinearLayout HandicapContainerView { get; private set; }

        #endregion
        
        
        // ViewModel
        public AccountEditViewModel ViewModel { get; private set; }
        
        // ViewModel data
        public CountryStateDataService CountryStateService { get; private set; }

        /// <summary>
        /// Gets or sets the mode the view uses to determine which data configuration to display; by
        /// default, this will show all possible values, while <see cref="AccountEditingMode.RequiredFields"/>
        /// will hide all non-required editable values.
        /// </summary>
        public AccountEditingMode EditingMode
        {
            get => _editingMode;
            set
            {
                // Skipping an unchanged value avoids redoing the visibility and focus work.
                // UpdateEditingViewMode does nothing until the widgets exist, so a mode set before
                // OnViewCreated is only stored, and OnViewCreated applies it later.
                if (value == _editingMode) return;
                _editingMode = value;
                UpdateEditingViewMode();
            }
        }

        // The default handicap to display when no other value exists
        public float? DefaultHandicap { get; set; }

        /// <summary>
        /// Set only through SetHasUnsavedChanges, which keeps it in step with the update button.
        /// </summary>
        public bool HasUnsavedChanges { get; private set; }
        
        /// <summary>
        /// When true, a successful save finishes the view through DismissView; a subclass returns
        /// false to keep the screen open after saving.
        /// </summary>
        protected virtual bool ClosesOnSuccessfulSave => true;

        
        //
        // Lifecycle
        //

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The view model is created before the view and given this fragment as its manager,
            // together with the subclass's validation service.
            ViewModel = new AccountEditViewModel(this, AccountValidationService);
            var locationLookupService = LocationLookupService;
            CountryStateService = new CountryStateDataService(this, locationLookupService);
            // A new list is built from the resource values, so the service holds its own copy.
            CountryStateService.FirstCountries = new List<string>(AuthenticationModuleResource.FirstCountries);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Passing false leaves the inflated view unattached; the fragment framework adds the
            // returned view itself.
            return inflater.Inflate(Resource.Layout.fragment_account_edit, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Common
            LoadingIndicator = view.FindViewById<SwipeRefreshLayout>(Resource.Id.accountEditSwipeRefresh);
            
            SwipeRefreshUtil.SetSwipeRefreshColors(LoadingIndicator);
            // The swipe gesture is turned off. The SwipeRefreshLayout serves only as a busy
            // indicator, driven by IsBusy.
            LoadingIndicator.Enabled = false;

            UpdateProfileButton = view.FindViewById<Button>(Resource.Id.updateProfileButton);
            // Each tap asks the view model to update the profile it holds. The button is enabled
            // only while there are unsaved changes.
            UpdateProfileButton.Click += (sender, e) =>
            {
                ViewModel.UpdateUserProfile();
            };
            
            SetupToolbar(view);
            SetupTextFields(view);
            SetupHandicapView(view);
            
            // Must come after SetupTextFields, which sets viewLoaded. Earlier calls from the
            // EditingMode setter were no-ops, so this applies whatever mode was stored.
            UpdateEditingViewMode();
            
            // Starts clean, which disables the update button until the user edits something.
            SetHasUnsavedChanges(false);
            
            // Runs last, so any callback it triggers finds every widget and adapter already in
            // place.
            ViewModel.Initialize();
        }
        
        
        //
        // Layout / UI management
        //
        
        private void SetupToolbar(View view)
        {
            var toolbar = view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            // The toolbar is optional; without one, the action-bar setup is skipped.
            if(toolbar == null) return;
            
            // The host activity must be an AppCompatActivity for the action-bar calls below to
            // work.
            var activity = Activity as AppCompatActivity;
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);
            // The up arrow behaves the same as the system back button.
            toolbar.NavigationClick += (sender, e) => { activity.OnBackPressed(); };
        }

        private void SetupTextFields(View view)
        {
            // Setup adapters
            GetGenderAdapter();
            GetCountryAdapter();
            GetStateProvinceAdapter();
            
            FirstNameField = view.FindViewById<EditText>(Resource.Id.firstNameField);
            LastNameField = view.FindViewById<EditText>(Resource.Id.lastNameField);
            EmailAddressField = view.FindViewById<EditText>(Resource.Id.emailAddressField);
            PhoneNumberField = view.FindViewById<EditText>(Resource.Id.phoneNumberField);
            DateOfBirthField = view.FindViewById<EditText>(Resource.Id.dateOfBirthField);
            UsernameField = view.FindViewById<EditText>(Resource.Id.usernameField);
            AddressLine1Field = view.FindViewById<EditText>(Resource.Id.addressLine1Field);
            CityField = view.FindViewById<EditText>(Resource.Id.cityField);
            PostalCodeField = view.FindViewById<EditText>(Resource.Id.postalCodeField);
            
            FirstNameFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.firstNameFieldLayout);
            LastNameFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.lastNameFieldLayout);
            EmailAddressFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.emailAddressFieldLayout);
            PhoneNumberFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.phoneNumberFieldLayout);
            DateOfBirthFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.dateOfBirthFieldLayout);
            UsernameFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.usernameFieldLayout);
            AddressLine1FieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.addressLine1FieldLayout);
            CityFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.cityFieldLayout);
            PostalCodeFieldLayout = view.FindViewById<TextInputLayout>(Resource.Id.postalCodeFieldLayout);

            GenderSpinner = view.FindViewById<Spinner>(Resource.Id.genderSpinner);
            CountrySpinner = view.FindViewById<Spinner>(Resource.Id.countrySpinner);
            StateProvinceSpinner = view.FindViewById<Spinner>(Resource.Id.stateProvinceSpinner);

            // Setup all the fields appropriately
            FirstNameFieldLayout.Hint = AuthenticationModuleResource.FirstName;
            // Each text field's Tag holds its AccountDataInput value as an int.
            // OnTextFieldEditingChanged reads it back to pick which profile property to write.
            FirstNameField.Tag = (int)AccountDataInput.UserFirstName;
            FirstNameField.TextChanged += OnTextFieldEditingChanged;
            
            LastNameFieldLayout.Hint = AuthenticationModuleResource.LastName;
            LastNameField.Tag = (int)AccountDataInput.UserLastName;
            LastNameField.TextChanged += OnTextFieldEditingChanged;
            
            EmailAddressFieldLayout.Hint = AuthenticationModuleResource.EmailAddress;
            EmailAddressField.Tag = (int)AccountDataInput.UserEmailAddress;
            EmailAddressField.TextChanged += OnTextFieldEditingChanged;
            
            PhoneNumberFieldLayout.Hint = AuthenticationModuleResource.PhoneNumber;
            PhoneNumberField.Tag = (int)AccountDataInput.UserPhoneNumber;
            PhoneNumberField.TextChanged += OnTextFieldEditingChanged;            
            
            DateOfBirthFieldLayout.Hint = AuthenticationModuleResource.DateOfBirth;
            DateOfBirthField.Tag = (int)AccountDataInput.UserDateOfBirth;
            // Date of birth is never typed: it has no TextChanged handler and changes only through
            // the date picker opened on click.
            DateOfBirthField.Click += (a, b) => { ShowDatePickerDialog(); };
            
            UsernameFieldLayout.Hint = AuthenticationModuleResource.Username;
            UsernameField.Tag = (int)AccountDataInput.UserUsername;
            UsernameField.TextChanged += OnTextFieldEditingChanged;
            
            AddressLine1FieldLayout.Hint = AuthenticationModuleResource.AddressLine1;
            AddressLine1Field.Tag = (int)AccountDataInput.AddressLine1;
            AddressLine1Field.TextChanged += OnTextFieldEditingChanged;
            
            CityFieldLayout.Hint = AuthenticationModuleResource.City;
            CityField.Tag = (int)AccountDataInput.AddressCity;
            CityField.TextChanged += OnTextFieldEditingChanged;
            
            PostalCodeFieldLayout.Hint = AuthenticationModuleResource.PostalCode;
            PostalCodeField.Tag = (int)AccountDataInput.AddressPostalCode;
            PostalCodeField.TextChanged += OnTextFieldEditingChanged;
            
            GenderSpinner.Prompt = AuthenticationModuleResource.Gender;
            // All three spinners share one handler, which tells them apart by the adapter each one
            // holds.
            GenderSpinner.ItemSelected += OnSpinnerItemSelected;
            
            CountrySpinner.Prompt = AuthenticationModuleResource.Country;
            CountrySpinner.ItemSelected += OnSpinnerItemSelected;
            
            StateProvinceSpinner.Prompt = AuthenticationModuleResource.StateOrProvince;
            StateProvinceSpinner.ItemSelected += OnSpinnerItemSelected;

            // Marks the widgets as found; UpdateEditingViewMode checks this before touching any of
            // them.
            viewLoaded = true;
        }

        private void SetupHandicapView(View view)
        {
            HandicapContainerView = view.FindViewById<LinearLayout>(Resource.Id.handicapContainerView);
            // The slider wrapper is built over the whole fragment view, and its value changes are
            // routed to OnHandicapValueChanged.
            HandicapSliderView = new HandicapSliderView(view);
            HandicapSliderView.OnValueChanged = OnHandicapValueChanged;
            // The range is set now from whatever profile the view model already holds. It is set
            // again when a profile arrives or the gender changes.
            SetHandicapSliderRange();
        }

        private void SetHandicapSliderRange()
        {
            // The handicap limits depend on gender; with no profile loaded, the Male range is
            // used.
            var (min, max) = AuthenticationModuleResource.GetHandicapRange(ViewModel.UserProfile?.Gender ?? Gender.Male);
            HandicapSliderView.MinValue = min;
            HandicapSliderView.MaxValue = max;
        }

        private void UpdateEditingViewMode()
        {
            // Before SetupTextFields has run, the layout properties are still null, so the call is
            // skipped.
            if(!viewLoaded) return;
            
            switch(EditingMode)
            {
                case AccountEditingMode.Default:
                    PhoneNumberFieldLayout.Visibility = ViewStates.Visible;
                    DateOfBirthFieldLayout.Visibility = ViewStates.Visible;
                    UsernameFieldLayout.Visibility = ViewStates.Visible;
                    AddressLine1FieldLayout.Visibility = ViewStates.Visible;
                    CountrySpinner.Visibility = ViewStates.Visible;
                    StateProvinceSpinner.Visibility = ViewStates.Visible;
                    CityFieldLayout.Visibility = ViewStates.Visible;
                    PostalCodeFieldLayout.Visibility = ViewStates.Visible;
                    break;
                
                // RequiredFields hides the contact, username and address inputs, leaving the
                // names, email, gender and the handicap slider.
                case AccountEditingMode.RequiredFields:
                    PhoneNumberFieldLayout.Visibility = ViewStates.Gone;
                    DateOfBirthFieldLayout.Visibility = ViewStates.Gone;
                    UsernameFieldLayout.Visibility = ViewStates.Gone;
                    AddressLine1FieldLayout.Visibility = ViewStates.Gone;
                    CountrySpinner.Visibility = ViewStates.Gone;
                    StateProvinceSpinner.Visibility = ViewStates.Gone;
                    CityFieldLayout.Visibility = ViewStates.Gone;
                    PostalCodeFieldLayout.Visibility = ViewStates.Gone;
                    break;
            }
            
            //
            // Want to update all of the TextField's "nextFocusDownField" values based on the view structure"
            SetFieldsNextFocusId();
            
        }
        
        /// <summary>
        /// Builds one loop for the keyboard's next action: first name, last name, gender, then in
        /// Default mode phone, birth date, username, address line, country, state/province, city
        /// and postal code, and back to first name. In RequiredFields mode the gender spinner wraps
        /// straight to first name, because the later fields are Gone.
        /// </summary>
        private void SetFieldsNextFocusId()
        {
            FirstNameField.NextFocusDownId = LastNameField.Id;
            LastNameField.NextFocusDownId = GenderSpinner.Id;
            PhoneNumberField.NextFocusDownId = DateOfBirthField.Id;
            DateOfBirthField.NextFocusDownId = UsernameField.Id;
            UsernameField.NextFocusDownId = AddressLine1Field.Id;
            AddressLine1Field.NextFocusDownId = CountrySpinner.Id;
            CountrySpinner.NextFocusDownId = StateProvinceSpinner.Id;
            StateProvinceSpinner.NextFocusDownId = CityField.Id;
            CityField.NextFocusDownId = PostalCodeField.Id;
            PostalCodeField.NextFocusDownId = FirstNameField.Id;

            switch (EditingMode)
            {
                case AccountEditingMode.Default:
                    GenderSpinner.NextFocusDownId = PhoneNumberField.Id;
                    break;
                case AccountEditingMode.RequiredFields:
                    GenderSpinner.NextFocusDownId = FirstNameField.Id;
                    break;
            }
        }
        
        private void ShowDatePickerDialog()
        {
            var epoch = new DateTime(1970, 1, 1);
            // DatePicker.MaxDate takes milliseconds since 1970-01-01, so DateOfBirthMax is
            // converted by subtracting that epoch and taking TotalMilliseconds.
            var maxDateMs = (long)(AccountEditViewModel.DateOfBirthMax - epoch).TotalMilliseconds;
            var date = ViewModel.UserProfile?.DateOfBirth ?? AccountEditViewModel.DateOfBirthDefault;
            
            // DatePickerDialog counts months from zero, so the month is lowered by one; a stored
            // month of 5 opens the picker on index 4. Without a stored birth date, the view
            // model's default date is shown.
            var dialog = new Android.App.DatePickerDialog(Activity, OnDateOfBirthChanged, date.Year, date.Month-1, date.Day);
            dialog.DatePicker.MaxDate = maxDateMs;
            dialog.Show();
        }
        
        private void OnTextFieldEditingChanged(object sender, EventArgs e)
        {
            // Programmatic fills made inside IgnoreTextChanges also land here, and they are
            // dropped.
            if(ShouldIgnoreTextChanges) return;
            
            var editText = sender as EditText;
            // The Tag set during setup maps the sender back to its profile field.
            var tag = (AccountDataInput)(int)editText.Tag;

            // Edits made before a profile with an address is loaded are neither stored nor counted
            // as changes. This also covers the name and email fields, even though they live on the
            // profile itself.
            if (ViewModel.UserProfile == null || ViewModel.UserProfile.Address == null)
            {
                return;
            }

            // Values are trimmed before they are stored, so " abc " is saved as "abc" while the
            // field text keeps its spaces.
            var value = editText.Text.Trim();
            switch (tag)
            {
                case AccountDataInput.UserFirstName:
                    ViewModel.UserProfile.FirstName = value;
                    break;
                case AccountDataInput.UserLastName:
                    ViewModel.UserProfile.LastName = value;
                    break;
                case AccountDataInput.UserEmailAddress:
                    ViewModel.UserProfile.EmailAddress = value;
                    break;
                case AccountDataInput.UserPhoneNumber:
                    ViewModel.UserProfile.PhoneNumber = value;
                    break;
                case AccountDataInput.UserUsername:
                    ViewModel.UserProfile.Username = value;
                    break;
                case AccountDataInput.AddressLine1:
                    ViewModel.UserProfile.Address.Line1 = value;
                    break;
                case AccountDataInput.AddressCity:
                    ViewModel.UserProfile.Address.City = value;
                    break;
                case AccountDataInput.AddressPostalCode:
                    ViewModel.UserProfile.Address.PostalCode = value;
                    break;
            }

            // Every accepted edit marks the form dirty, even when the trimmed value equals the
            // stored one.
            SetHasUnsavedChanges(true);
        }

        private void OnGenderChanged(Gender gender)
        {
            if (ViewModel.UserProfile == null)
            {
                return;
            }

            ViewModel.UserProfile.Gender = gender;
            // Gender sets the allowed handicap range, so the slider limits are refreshed right
            // after.
            SetHandicapSliderRange();
            SetHasUnsavedChanges(true);
        }

        private void OnDateOfBirthChanged(object sender, Android.App.DatePickerDialog.DateSetEventArgs e)
        {
            if (ViewModel.UserProfile == null)
            {
                return;
            }

            ViewModel.UserProfile.DateOfBirth = e.Date;
            // The field shows the view model's formatted DateOfBirth rather than the raw picked
            // date.
            DateOfBirthField.Text = ViewModel.DateOfBirth;
            SetHasUnsavedChanges(true);
        }

        private void OnCountryChanged(Country country)
        {
            if (ViewModel.UserProfile?.Address == null)
            {
                return;
            }

            var code = country?.Code;
            // A null country stores a null code.
            ViewModel.UserProfile.Address.Country = code;
            // Called after the new code is stored, because UpdateCountryDependentUi reads it back
            // from the profile.
            UpdateCountryDependentUi();
            
            // Clear the state and set new state province lists
            ViewModel.UserProfile.Address.StateProvinceCode = null;
            // The old state/province is cleared and the spinner's adapter removed. Until the new
            // list arrives, selection events from that spinner match no adapter in
            // OnSpinnerItemSelected and change nothing. GetStateData then requests the list for
            // the new code.
            StateProvinceSpinner.Adapter = null;
            CountryStateService.GetStateData(code);
            
            SetHasUnsavedChanges(true);
        }

        private void OnStateProvinceChanged(StateProvince stateProvince)
        {
            if (ViewModel.UserProfile?.Address == null)
            {
                return;
            }

            // A null item clears the stored state/province code.
            ViewModel.UserProfile.Address.StateProvinceCode = stateProvince?.Code;
            SetHasUnsavedChanges(true);
        }

        private void OnHandicapValueChanged(float value)
        {
            if (ViewModel.UserProfile == null)
            {
                return;
            }

            ViewModel.UserProfile.Handicap = value;
            SetHasUnsavedChanges(true);
        }
        
        
        //
        // Fragment / Activity Management
        // 

        /// <summary>
        /// Registers whether or not the user has unsaved changes pending within the current UI view.
        /// This will toggle the enabled state of the update profile button.
        /// </summary>
        /// <param name="hasUnsavedChanges">If set to <c>true</c>.</param>
        protected void SetHasUnsavedChanges(bool hasUnsavedChanges)
        {
            HasUnsavedChanges = hasUnsavedChanges;
            UpdateProfileButton.Enabled = hasUnsavedChanges;
        }

        /// <summary>
        /// Dismisses this view; by default, this will destroy / close the associated
        /// activity, but can be overridden by other clients.
        /// </summary>
        protected virtual void DismissView()
        {
            // If the fragment is no longer attached, Activity is null and nothing happens.
            Activity?.Finish();
        }
        
        
        //
        // UI Helpers
        //
        
        private bool ShouldIgnoreTextChanges => _ignoreTextChanges;
        
        private void IgnoreTextChanges(Action action)
        {
            // The flag is set and cleared around a synchronous call, so only TextChanged events
            // raised while action runs are ignored.
            _ignoreTextChanges = true;
            action?.Invoke();
            _ignoreTextChanges = false;
        }
        
        private bool ShouldIgnoreSpinnerChanges(Spinner spinner)
        {
            // Remove both reads and clears the entry. With no entry it returns false and leaves
            // ignore false, so a spinner that was never marked is always handled.
            _ignoreSpinnerChanges.Remove(spinner.Id, out bool ignore);
            return ignore;
        }
        
        private void IgnoreSpinnerChanges(Spinner spinner, Action action)
        {
            // The flag stays until the next ItemSelected event for this spinner consumes it,
            // whenever that event arrives. It is set even when action is null.
            _ignoreSpinnerChanges[spinner.Id] = true;
            if(action == null) return;
            action();
        }

        
        //
        // Callbacks
        //

        /// <summary>
        /// Called when the <see cref="AccountEditViewModel" /> has initialized
        /// and the associated data has loaded; the client can override this
        /// method to provide any additional UI updates or other handling when
        /// this occurs.
        /// </summary>
        public virtual void OnInitialized()
        {
        }

        /// <summary>
        /// Called when an error has occurred within the <see cref="AccountEditViewModel" />
        /// or one of its associated services; the client can override this method to provide
        /// additional handling; the default version will provide a dialog informing the user
        /// that a generic error has occurred.
        /// </summary>
        /// <param name="ex">Ex.</param>
        public virtual void OnError(Exception ex)
        {
            // The exception's details are not shown; this default always displays the generic
            // error string.
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                var message = Activity.GetString(Resource.String.general_error_message);
                ShowErrorMessage(message);
            }, null);
        }

        /// <summary>
        /// Called when the user profile has been retrieved successfully;
        /// the client can override this method handle displaying / caching / using
        /// the user profile data however they wish beyond the default UI fill-in
        /// provided within the method.
        /// </summary>
        /// <param name="userProfile">User profile.</param>
        public virtual void OnUserProfileReceived(UserProfile userProfile)
        {
            // The full country list is requested on every profile load, but the state/province
            // list only when the profile already has a country code.
            CountryStateService.GetCountryData();

            var countryCode = userProfile?.Address?.Country;
            if (!string.IsNullOrEmpty(countryCode))
            {
                CountryStateService.GetStateData(countryCode);
            }

            //
            // Update general UI
            //
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // Field text is set inside IgnoreTextChanges, so filling the form neither writes
                // back into the profile nor enables the update button.
                IgnoreTextChanges(() =>
                {
                    FirstNameField.Text = userProfile.FirstName;
                    LastNameField.Text = userProfile.LastName;
                    EmailAddressField.Text = userProfile.EmailAddress;
                    PhoneNumberField.Text = userProfile.PhoneNumber;
                    DateOfBirthField.Text = ViewModel.DateOfBirth;
                    UsernameField.Text = userProfile.Username;
                    AddressLine1Field.Text = userProfile.Address?.Line1;
                    CityField.Text = userProfile.Address?.City;
                    PostalCodeField.Text = userProfile.Address?.PostalCode;
                });
                
                // Assigning the adapter and setting the saved gender can raise ItemSelected; the
                // one-shot flag makes OnSpinnerItemSelected skip that event. UpdateGenderSpinner
                // reads the gender from the view model's profile, not from the userProfile
                // argument.
                IgnoreSpinnerChanges(GenderSpinner, () =>
                {
                    // Genders
                    GenderSpinner.Adapter = GetGenderAdapter();
                    UpdateGenderSpinner();
                });
                
                // Handicap
                SetHandicapSliderRange();
                // The handicap falls back from the profile, to DefaultHandicap, then to 0. The
                // range is set first, so it matches the loaded gender before the value is applied.
                HandicapSliderView.Value = userProfile.Handicap ?? DefaultHandicap ?? 0;

                // A complete profile keeps whatever mode is current; only an incomplete one forces
                // every field to show.
                if (ViewModel.IsMissingRequiredFields)
                {
                    // if the current profile data is insufficient to play a round
                    // of golf with it, then we will set the editing mode to
                    // default
                    EditingMode = AccountEditingMode.Default;
                }
            }, null);
        }

        /// <summary>
        /// Called when the user profile has been updated successfully;
        /// the client can override this method handle displaying or otherwise
        /// handling post-update events, such as saving the profile data to cache,
        /// etc.
        /// </summary>
        public virtual void OnUserProfileUpdateSuccess()
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // The dirty flag is cleared first, so a view that stays open shows a disabled
                // update button.
                SetHasUnsavedChanges(false);
                if (ClosesOnSuccessfulSave)
                {
                    DismissView();
                }
            }, null);
        }

        /// <summary>
        /// Called when the user update fails either due to validation issues
        /// (within the <see cref="AccountValidationService" />) or by unsuccessful
        /// results from the server.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="errors">Errors.</param>
        public virtual void OnUserProfileUpdateFailed(string message, IList<AccountDataInput> errors)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // The validation service turns the failing inputs into the dialog text.
                var errorDetails = AccountValidationService.GetErrorDetails(errors);
                ShowErrorMessage(errorDetails);
            }, null);
        }

        public virtual void OnUserProfileValidationFailed(IList<string> messages, IList<AccountDataInput> errors)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // The validation service combines both the messages and the failing inputs into
                // the dialog text.
                var errorDetails = AccountValidationService.GetErrorDetails(messages, errors);
                ShowErrorMessage(errorDetails);
            }, null);
        }
        
        protected virtual void ShowErrorMessage(IList<string> messages, string title = null, Action nav = null)
        {
            // This overload only formats the messages into one string and then shows the same
            // dialog as the string overload.
            ShowErrorMessage(AccountValidationService.GetErrorDetails(messages), title, nav);
        }

        protected virtual void ShowErrorMessage(string message, string title = null, Action nav = null)
        {
            // The title defaults to the generic error title. If nav is given, it runs when the
            // close button is tapped.
            title = title ?? Activity.GetString(Resource.String.error_title);
            var builder = new Android.App.AlertDialog.Builder(Context);
            builder.SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(Resource.String.close_error, (sender, e) =>
                {
                    nav?.Invoke();
                })
                .Create().Show();
        }

        public void ShowHasChangesMessage()
        {
            var builder = new Android.App.AlertDialog.Builder(Context);
            // The positive Cancel button only closes the dialog, so the user can still save. The
            // negative Continue button calls DismissView and leaves the edits unsaved.
            builder.SetTitle(AuthenticationModuleResource.YourChangesHaveNotBeenSaved)
                .SetMessage(AuthenticationModuleResource.ToSaveYourChangesTapCancelBelow)
                .SetPositiveButton(AuthenticationModuleResource.Cancel, (sender, e) => { })
                .SetNegativeButton(AuthenticationModuleResource.Continue, (sender, e) => DismissView())
                .Create().Show();
        }

        public virtual void IsBusy(bool busy)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // Post runnable to sit until next frame render to apply the refresh
                LoadingIndicator.Post(() => LoadingIndicator.Refreshing = busy);
            }, null);
        }

        public virtual void OnCountryDataReceived(IList<Country> countryList, IDictionary<string, Country> countryMap)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // The adapter gets a new collection built from countryList.
                countryAdapter.Data = new ObservableCollection<Country>(countryList);
                CountrySpinner.Adapter = countryAdapter;
                // Visibility is updated for the saved country first. The saved selection is then
                // restored under the one-shot spinner flag, so restoring it neither counts as a
                // change nor runs OnCountryChanged's state reset.
                UpdateCountryDependentUi();
                IgnoreSpinnerChanges(CountrySpinner, UpdateCountrySpinner);
            }, null);
        }
        
        public virtual void OnStateProvinceDataReceivedForCountry(string countryCode, IList<StateProvince> stateProvinceList)
        {
            ActivityUtil.RunActionOnUiThread(Activity, () =>
            {
                // Each list replaces the adapter's data and reattaches the adapter that
                // OnCountryChanged had removed.
                stateProvinceAdapter.Data = new ObservableCollection<StateProvince>(stateProvinceList);
                StateProvinceSpinner.Adapter = stateProvinceAdapter;
                
                // Setting the initial state province selected
                if (isInitialStateProvinceLoad)
                {
                    // Restoring the saved state/province happens once, under the one-shot flag, so
                    // it is not treated as a user edit.
                    IgnoreSpinnerChanges(StateProvinceSpinner, UpdateStateProvinceSpinner);
                    isInitialStateProvinceLoad = false;
                }
            }, null);
        }
        
        public virtual void OnCountryDataError(Exception error)
        {
            
        }
        
        public virtual void OnStateProvinceDataError(Exception error)
        {
            
        }

        private void UpdateGenderSpinner()
        {
            var gender = ViewModel?.UserProfile?.Gender;
            if (gender != null)
            {
                // The Gender's numeric value is used as the spinner position. This relies on each
                // value equaling its index in the gender adapter's list, which holds Male first,
                // then Female.
                GenderSpinner.SetSelection((int) gender);
            }
        }
        
        private void UpdateCountrySpinner()
        {
            var countryCode = ViewModel?.UserProfile?.Address?.Country;
            // Nothing is selected when the profile has no country or the list is empty or not
            // loaded. A code missing from the list falls back to position 0.
            if (!string.IsNullOrEmpty(countryCode) && countryAdapter.Data?.Count > 0)
            {
                var index = CountryStateDataUtil.GetIndexOfCountry(countryCode, countryAdapter.Data);
                CountrySpinner.SetSelection(index ?? 0);
            }
        }
        
        private void UpdateCountryDependentUi()
        {
            var countryCode = ViewModel?.UserProfile?.Address?.Country;
            // Country-specific visibility applies only in Default mode; in RequiredFields mode
            // these controls stay Gone. With no country code, their visibility is left as it is.
            if (!string.IsNullOrEmpty(countryCode) && EditingMode == AccountEditingMode.Default)
            {
                // State/province shows only for countries on the enabled list, and postal code is
                // hidden only for countries on the disabled list. A country on neither list shows
                // the postal code but hides state/province.
                var stateProvinceHidden = !AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(countryCode);
                var postalCodeHidden = AuthenticationModuleResource.PostalCodeDisabledForCountries.Contains(countryCode);
                StateProvinceSpinner.Visibility = stateProvinceHidden ? ViewStates.Gone : ViewStates.Visible;
                PostalCodeFieldLayout.Visibility = postalCodeHidden ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        private void UpdateStateProvinceSpinner()
        {
            var stateProvinceCode = ViewModel?.UserProfile?.Address?.StateProvinceCode;
            // Same rule as the country spinner: a saved code and a loaded list are both needed,
            // and an unmatched code selects position 0.
            if (!string.IsNullOrEmpty(stateProvinceCode) && stateProvinceAdapter.Data?.Count > 0)
            {
                var index = CountryStateDataUtil.GetIndexOfState(stateProvinceCode, stateProvinceAdapter.Data);
                StateProvinceSpinner.SetSelection(index ?? 0);
            }
        }
        
        private void OnSpinnerItemSelected(object sender, EventArgs e)
        {
            var spinner = sender as Spinner;
            // An event consumed by a pending ignore flag returns here before any profile change.
            if (ShouldIgnoreSpinnerChanges(spinner)) return;
            
            var idx = spinner.SelectedItemPosition;
            // Spinners are told apart by their adapter instance. A spinner whose adapter is null,
            // as the state/province spinner is between a country change and its new list, matches
            // none and is ignored.
            if (spinner.Adapter == genderAdapter)
            {
                OnGenderChanged(genderAdapter.Data[idx]);
            }
            else if (spinner.Adapter == countryAdapter)
            {
                OnCountryChanged(countryAdapter.Data[idx]);
            }
            else if (spinner.Adapter == stateProvinceAdapter)
            {
                OnStateProvinceChanged(stateProvinceAdapter.Data[idx]);
            }
        }

        /// <summary>
        /// Created once with a fixed list, Male then Female; UpdateGenderSpinner depends on that
        /// order.
        /// </summary>
        private GenderAdapter GetGenderAdapter()
        {
            if (genderAdapter == null)
            {
                genderAdapter = new GenderAdapter(Activity,
                    Resource.Layout.layout_account_edit_spinner,
                    Resource.Layout.layout_account_edit_spinner_item)
                {
                    Data = new ObservableCollection<Gender>
                    {
                        Gender.Male,
                        Gender.Female
                    }
                };
            }

            return genderAdapter;
        }
        
        /// <summary>
        /// Created with no data; OnCountryDataReceived fills its Data when the country list
        /// arrives.
        /// </summary>
        private CountryAdapter GetCountryAdapter()
        {
            if (countryAdapter == null)
            {
                countryAdapter = new CountryAdapter(Activity,
                    Resource.Layout.layout_account_edit_spinner,
                    Resource.Layout.layout_account_edit_spinner_item);
            }

            return countryAdapter;
        }

        /// <summary>
        /// Created with no data; each OnStateProvinceDataReceivedForCountry call replaces its Data.
        /// </summary>
        private StateProvinceAdapter GetStateProvinceAdapter()
        {
            if (stateProvinceAdapter == null)
            {
                stateProvinceAdapter = new StateProvinceAdapter(Activity,
                    Resource.Layout.layout_account_edit_spinner,
                    Resource.Layout.layout_account_edit_spinner_item);
            }

            return stateProvinceAdapter;
        }
    }
}
