/*
 * Runs the shared screen where a signed-in customer edits their own profile. OnCreate builds the
 * view model and a country/state lookup service, and SetupContentView inflates the editing view
 * and wires this fragment in as its value source and change handler. When the view model delivers
 * the profile, the fragment requests country and state lists, then binds fields and selects
 * spinner items on the UI thread. User edits are written straight into EditViewModel.Profile and
 * mark unsaved changes. The save event hands the edited profile back to the view model for update.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Helpers;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Social.Droid.ProfileScreen.Views.PersonalProfile.CustomerProfile;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.Util;
using Resource = CyleRa.Social.Droid.Resource;
using CyleRa.Services.CountryStateDataService;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    /// <summary>
    /// Serves as the view manager for the view model, the result handler for the country service,
    /// and the value provider and change handler for the editing view. Subclasses supply
    /// validation, location lookup and the not-authenticated reaction.
    /// </summary>
    public abstract class BaseCustomerProfileEditFragment : BaseProfileEditFragment, ICustomerProfileEditViewManager, ICountryStateDataHandler,
        CustomerProfilePresenter.IValueProvider, CustomerProfilePresenter.IValueChangeHandler
    {
        /// <summary>
        /// Assign through ProfileEditingMode rather than here, or the editing view is not told
        /// about the new mode.
        /// </summary>
        protected CustomerProfileEditingMode profileEditingMode;

        #region Abstract methods

        public abstract void OnNotAuthenticated();

        #endregion

        #region Abstract properties

        protected abstract CustomerProfileValidationService ValidationService { get; }
        protected abstract ILocationLookupService LocationLookupService { get; }

        #endregion

        #region Protected Properties

        protected CustomerProfileEditingView EditingView { get; set; }
        protected CustomerProfileEditViewModel EditViewModel { get; set; }
        protected CountryStateDataService CountryStateService { get; set; }

        /// <summary>
        /// The setter pushes each new mode to the editing view at once. Before the view exists the
        /// push is skipped, and OnViewCreated applies the mode again.
        /// </summary>
        public CustomerProfileEditingMode ProfileEditingMode
        {
            get => profileEditingMode;
            set
            {
                profileEditingMode = value;
                UpdateEditingViewMode();
            }
        }

        /// <summary>
        /// Used in OnCustomerProfileReceived only when the received profile has no handicap of its
        /// own.
        /// </summary>
        public float? DefaultGolfHandicap { get; set; }
        #endregion

        #region Lifecycle methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The view model gets this fragment as its view manager, so its results come back
            // through the callbacks below. It must exist before OnViewCreated calls Initialize.
            EditViewModel = CreateCustomerProfileEditViewModel();

            // The service reports back through this fragment's ICountryStateDataHandler methods.
            CountryStateService =
                new CountryStateDataService(this, LocationLookupService)
                {
                    FirstCountries = ResourceUtil.FirstCountries
                };
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Initialize starts the profile load, whose result arrives later through
            // OnCustomerProfileReceived or the error callbacks.
            UpdateEditingViewMode();
            EditViewModel.Initialize();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Called from OnCreate, so a subclass's ValidationService must already be usable at that
        /// point.
        /// </summary>
        protected virtual CustomerProfileEditViewModel CreateCustomerProfileEditViewModel()
        {
            return new CustomerProfileEditViewModel(this, ValidationService);
        }

        protected override void SetupNavigationBar(View view, ViewGroup container)
        {
            base.SetupNavigationBar(view, container);
            Toolbar.Title = CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.AccountInformation;
        }

        protected override void SetupContentView(View view, ViewGroup container)
        {
            var inflater = LayoutInflater.FromContext(Context);
            // Full width, natural height and zero weight, so the editing view takes no extra
            // vertical space in the content layout.
            var layoutParams = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, 0.0f);

            // Inflated without attaching to container because it is added to ContentView below.
            // The two handler assignments let the view read current values and report user edits
            // to this fragment.
            EditingView = (CustomerProfileEditingView)inflater.Inflate(
                Resource.Layout.layout_profile_customer_editing_view, container, false);
            EditingView.ValueProvider = this;
            EditingView.ValueChangeHandler = this;
            EditingView.LayoutParameters = layoutParams;

            ContentView.AddView(EditingView);

            var padding = DisplayMetricsUtil.DipToPx(Resources, 20);
            ContentView.SetPadding(padding, padding, padding, padding);
        }

        protected virtual void UpdateEditingViewMode()
        {
            // Does nothing until SetupContentView has created the editing view.
            EditingView?.SetEditingMode(ProfileEditingMode);
        }

        protected override void OnSaveEvent(object sender, EventArgs e)
        {
            // The outcome returns through OnCustomerProfileUpdateSuccess,
            // OnCustomerProfileUpdateFailed or OnCustomerProfileValidationFailed.
            EditViewModel.UpdateProfile();
        }

        /// <summary>
        /// Every UI change from view-model or service callbacks goes through here. When the
        /// fragment has no activity, the action is dropped rather than run.
        /// </summary>
        public virtual void InvokeActionOnMainThread(Action action)
        {
            (Activity as Android.App.Activity)?.RunOnUiThread(action);
        }

        #endregion

        #region ICustomerProfileEditViewManager impl

        #region ISocialViewManager impl

        public virtual void OnError(object sender, Exception error)
        {
            // The exception itself is not shown; the user sees the generic profile-update error
            // text.
            InvokeActionOnMainThread(
                () =>
                {
                    AlertUtil.ShowErrorMessage(
                        this, CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.ProfileUpdateError,
                        null, null);
                });
        }

        public virtual void IsBusy(object sender, bool isBusy)
            => InvokeActionOnMainThread(() => { SwipeRefresh.Refreshing = isBusy; });

        #endregion

        #region ICustomerProfileViewManager impl

        public virtual void OnCustomerProfileReceived(UserProfile userProfile)
        {
            // The country list is requested every time a profile arrives. States are requested
            // only when the profile already has a country, because state lists are keyed by
            // country code.
            CountryStateService.GetCountryData();

            var countryCode = userProfile?.Address?.Country;

            if (!String.IsNullOrEmpty(countryCode))
            {
                CountryStateService.GetStateData(countryCode);
            }

            InvokeActionOnMainThread(
                () =>
                {
                    // Setting field text while binding would otherwise raise OnFieldChanged and
                    // flag unsaved changes that the user never made.
                    EditingView.IgnoreTextChanges(
                        () =>
                        {
                            ViewBindingHelper.Bind(EditingView, EditViewModel);
                        });

                    // The list is filled before the selection is made, since the selection is a
                    // position in that list. Ignoring spinner events keeps OnGenderChanged from
                    // firing.
                    EditingView.IgnoreSpinnerChanges(
                        EditingView.GenderSpinner, () =>
                        {
                            SetGenderSpinnerData();
                            UpdateGenderSpinner();
                        });

                    // Falls back to DefaultGolfHandicap, then to 0, when the profile has no
                    // handicap.
                    // A view with no handicap view (the course app's) takes no handicap here, as
                    // ValidHandicap reads it.
                    EditingView.HandicapView?.HandicapValue =
                        userProfile.Handicap ?? DefaultGolfHandicap ?? default(float);

                    // The handicap view needs to know the gender to be 
                    // able to update its placeholder ("male"/"female")
                    EditingView?.HandicapView?.GenderUpdated();

                    // Adjusts state and postal code visibility for the profile's country, but only
                    // when already in field editing mode.
                    UpdateCountryDependentUi();

                    // An incomplete profile forces field editing so the user can fill in what is
                    // missing. The setter also updates the view.
                    if (EditViewModel.IsMissingRequiredFields)
                    {
                        ProfileEditingMode = CustomerProfileEditingMode.FIELD_EDITING;
                    }
                });
        }

        public virtual void OnCustomerProfileUpdateSuccess()
        {
            InvokeActionOnMainThread(OnSaveOperationSuccess);
        }

        public virtual void OnCustomerProfileUpdateFailed(String message, IList<UserProfileField> errors)
        {
            InvokeActionOnMainThread(
                () =>
                {
                    var errorDetails = ErrorMessageUtil.GetErrorDetails(errors);

                    AlertUtil.ShowErrorMessage(this, errorDetails, null, null);
                });
        }

        public virtual void OnCustomerProfileValidationFailed(IList<string> messages, IList<UserProfileField> errors)
        {
            InvokeActionOnMainThread(
                () =>
                {
                    var errorDetails = ErrorMessageUtil.GetErrorDetails(messages, errors);

                    AlertUtil.ShowErrorMessage(this, errorDetails, null, null);
                });
        }

        #endregion

        /// <summary>
        /// With no handicap view there is nothing to check, so validation is not blocked.
        /// </summary>
        public virtual bool ValidHandicap() => EditingView?.HandicapView?.IsValid ?? true;

        #endregion

        #region ICountryStateDataHandler impl

        public virtual void OnCountryDataReceived(IList<Country> countryList, IDictionary<string, Country> countryMap)
        {
            InvokeActionOnMainThread(
                () =>
                {
                    // Filling and selecting the country spinner with events suppressed keeps
                    // OnCountryChanged from running. That method would otherwise clear the
                    // profile's state and flag unsaved changes.
                    EditingView.IgnoreSpinnerChanges(
                        EditingView.CountrySpinner, () =>
                        {
                            SetCountrySpinnerData(countryList);
                            UpdateCountrySpinner();
                        });
                });
        }

        public virtual void OnStateProvinceDataReceivedForCountry(string countryCode,
            IList<StateProvince> stateProvinceList)
        {
            // Discards stale results. For example, states requested for one country that arrive
            // after the user has picked another no longer match the profile's country and are
            // ignored. The static Equals also compares nulls without throwing.
            if (!Equals(EditViewModel?.Profile?.Address?.Country, countryCode))
            {
                return;
            }

            InvokeActionOnMainThread(
                () =>
                {
                    EditingView.IgnoreSpinnerChanges(
                        EditingView.StateSpinner, () =>
                        {
                            SetStateSpinnerData(stateProvinceList);
                            UpdateStateProvinceSpinner();
                        });
                });
        }

        /// <summary>
        /// Failures leave the spinners with whatever data they already hold.
        /// </summary>
        public virtual void OnCountryDataError(Exception error)
        {
            // Do nothing
        }

        public virtual void OnStateProvinceDataError(Exception error)
        {
            // Do nothing
        }

        #endregion

        #region Spinner and country helper methods

        /// <summary>
        /// Only sets the data. The caller chooses the selection afterwards and suppresses spinner
        /// events around both steps.
        /// </summary>
        protected virtual void SetGenderSpinnerData()
        {
            EditingView.GenderAdapter.Data = ResourceUtil.GendersList;
            EditingView.GenderAdapter.NotifyDataSetChanged();
        }

        protected virtual void UpdateGenderSpinner()
        {
            var gender = EditViewModel?.Profile?.Gender;

            if (gender != null)
            {
                // The enum's numeric value is used directly as the spinner position, so
                // GendersList must list genders in enum order. For example, a value of 1 selects
                // the second entry.
                EditingView.GenderSpinner.SetSelection((Int32)gender);
            }
        }

        protected virtual void SetCountrySpinnerData(IList<Country> countryList)
        {
            EditingView.CountryAdapter.Data = countryList;
            EditingView.CountryAdapter.NotifyDataSetChanged();
        }

        protected virtual void SetStateSpinnerData(IList<StateProvince> stateProvinceList)
        {
            EditingView.StateAdapter.Data = stateProvinceList;
            EditingView.StateAdapter.NotifyDataSetChanged();
        }

        protected virtual void UpdateCountryDependentUi()
        {
            var countryCode = EditViewModel?.Profile?.Address?.Country ?? string.Empty;
            // Outside field editing, visibility is left as it is.
            if (ProfileEditingMode == CustomerProfileEditingMode.FIELD_EDITING)
            {
                // State is shown only for countries on the enabled list. Postal code is hidden
                // only for countries on the disabled list.
                var shouldHideState =
                    !ResourceUtil.StateProvinceEnabledForCountries.Contains(countryCode);
                var shouldHidePostalCode =
                    ResourceUtil.PostalCodeDisabledForCountries.Contains(countryCode);

                EditingView.StateSpinner.Visibility = shouldHideState ? ViewStates.Gone : ViewStates.Visible;
                EditingView.PostalCodeFieldLayout.Visibility = shouldHidePostalCode ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        protected virtual void UpdateCountrySpinner()
        {
            var countryCode = EditViewModel?.Profile?.Address?.Country;

            if (!String.IsNullOrEmpty(countryCode))
            {
                // A country missing from the adapter data gives a null index, which falls back to
                // position 0, the first entry.
                var index = CountryStateDataUtil.GetIndexOfCountry(countryCode, EditingView.CountryAdapter.Data);

                EditingView.CountryAdapter.SelectItemAtIndex(
                    EditingView.CountrySpinner, index ?? default(Int32), false);
            }
        }

        protected virtual void UpdateStateProvinceSpinner()
        {
            var stateCode = EditViewModel?.Profile?.Address?.StateProvinceCode;

            if (!String.IsNullOrEmpty(stateCode))
            {
                var index = CountryStateDataUtil.GetIndexOfState(stateCode, EditingView.StateAdapter.Data);
                // As with countries, an unknown state code falls back to the first entry.
                EditingView.StateAdapter.SelectItemAtIndex(EditingView.StateSpinner, index ?? default(Int32), false);
            }
        }

        #endregion

        #region ValueHolder and ValueChangeHandler impl

        /// <summary>
        /// The editing view reads these four values through ValueProvider. Each is null while the
        /// view model or profile is not loaded.
        /// </summary>
        public virtual Gender? Gender => EditViewModel?.Profile?.Gender;

        public virtual DateTime? DateOfBirth => EditViewModel?.Profile?.DateOfBirth;

        public virtual string CountryCode => EditViewModel?.Profile?.Address?.Country;

        public virtual string StateProvinceCode => EditViewModel?.Profile?.Address?.StateProvinceCode;

        public virtual void OnFieldChanged(UserProfileField field, string value)
        {
            // Address fields are written unconditionally below, so their edits are ignored when the
            // profile or its address is missing; other fields only need the profile.
            if (EditViewModel.Profile == null || (EditViewModel.Profile.Address == null &&
                (field == UserProfileField.Line1 || field == UserProfileField.City || field == UserProfileField.PostalCode)))
            {
                return;
            }

            // A field not listed here leaves the profile untouched but still flags unsaved changes
            // below.
            switch (field)
            {
                case UserProfileField.FirstName:
                    EditViewModel.Profile.FirstName = value;
                    break;
                case UserProfileField.LastName:
                    EditViewModel.Profile.LastName = value;
                    break;
                case UserProfileField.PhoneNumber:
                    EditViewModel.Profile.PhoneNumber = value;
                    break;
                case UserProfileField.Username:
                    EditViewModel.Profile.Username = value;
                    break;
                case UserProfileField.Line1:
                    EditViewModel.Profile.Address.Line1 = value;
                    break;
                case UserProfileField.City:
                    EditViewModel.Profile.Address.City = value;
                    break;
                case UserProfileField.PostalCode:
                    EditViewModel.Profile.Address.PostalCode = value;
                    break;
            }

            SetHasUnsavedChanges(true);
        }

        public virtual void OnGenderChanged(Gender gender)
        {
            if (EditViewModel.Profile == null)
            {
                return;
            }

            EditViewModel.Profile.Gender = gender;
            // The handicap view's placeholder depends on gender, so it is refreshed with each
            // gender change.
            EditingView.HandicapView?.GenderUpdated();

            SetHasUnsavedChanges(true);
        }

        public virtual void OnDateOfBirthChanged(DateTime dateOfBirth)
        {
            if (EditViewModel.Profile == null)
            {
                return;
            }

            EditViewModel.Profile.DateOfBirth = dateOfBirth;
            // After the change, the field text is taken from the view model's DateOfBirth rather
            // than from the raw value.
            EditingView.DateOfBirthField.Text = EditViewModel.DateOfBirth;

            SetHasUnsavedChanges(true);
        }

        public virtual void OnCountryChanged(Country country)
        {
            if (EditViewModel.Profile?.Address == null) // Personal information doesn't have an address
            {
                return;
            }

            // A null country gives a null code, which clears the address's country.
            var countryCode = country?.Code;
            EditViewModel.Profile.Address.Country = countryCode;

            UpdateCountryDependentUi();
            // The old state list and state code belong to the previous country, so both are
            // cleared. The new list is applied only if it arrives while this country is still
            // selected.
            SetStateSpinnerData(null);
            OnStateProvinceChanged(null);

            // Requests the new country's states, which arrive through
            // OnStateProvinceDataReceivedForCountry.
            CountryStateService?.GetStateData(countryCode);
            SetHasUnsavedChanges(true);
        }

        public virtual void OnStateProvinceChanged(StateProvince stateProvince)
        {
            if (EditViewModel.Profile?.Address == null) // Personal information doesn't have an address
            {
                return;
            }

            // A null state clears the stored code.
            EditViewModel.Profile.Address.StateProvinceCode = stateProvince?.Code;
            SetHasUnsavedChanges(true);
        }

        public virtual void OnGolfHandicapChanged(float? value)
        {
            // A null value is stored as is and means the profile has no handicap.
            EditViewModel.Profile.Handicap = value;
            SetHasUnsavedChanges(true);
        }

        #endregion
    }
}
