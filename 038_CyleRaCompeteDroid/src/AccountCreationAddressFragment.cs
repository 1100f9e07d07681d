using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Compete.Features.AccountCreation.Resources;
using CyleRa.Compete.Features.AccountCreation.ViewModels;
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// The last step of account creation: country, state (for the countries that have them) and
    /// postal code; its button creates the account.
    /// </summary>
    public class AccountCreationAddressFragment : BaseAccountCreationFragment
    {
        public const string TAG = "AccountCreationAddressFragment";

        protected Button countryButton;
        protected Button stateButton;
        protected EditText postalCodeEditText;
        protected Button createAccountButton;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.NewAccountAddressFragment, container, false);

            view.FindViewById<TextView>(Resource.Id.titleTextView).Text = AccountCreationResources.AddressTitle;
            view.FindViewById<TextView>(Resource.Id.subTitleTextView).Text = AccountCreationResources.AddressStep;
            countryButton = view.FindViewById<Button>(Resource.Id.countrySelectionButton);
            stateButton = view.FindViewById<Button>(Resource.Id.stateSelectionButton);
            postalCodeEditText = view.FindViewById<EditText>(Resource.Id.postalCodeEditText);
            postalCodeEditText.Hint = AccountCreationResources.AddressPostalCodeFieldText;
            createAccountButton = view.FindViewById<Button>(Resource.Id.createAccountButton);
            createAccountButton.Text = AccountCreationResources.CreateAccountBtnText;

            OnCountrySelected(null);
            countryButton.Click += (sender, e) => ViewModel.Show(DropDownType.Countries);
            stateButton.Click += (sender, e) => ViewModel.Show(DropDownType.States);
            createAccountButton.Click += (sender, e) => CreateAccountButtonClick();
            NavController.OnCountrySelectedAction = OnCountrySelected;
            NavController.OnStateSelectedAction = OnStateSelected;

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
                createAccountButton.Enabled = true;
            }
        }

        /// <summary>
        /// The state is asked for only in the countries that have states.
        /// </summary>
        protected virtual void OnCountrySelected(Country country)
        {
            countryButton.Text = country?.Name ?? AccountCreationResources.SelectCountryText;
            var hasStates = country != null && AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(country.Code);
            stateButton.Visibility = hasStates ? ViewStates.Visible : ViewStates.Gone;
            OnStateSelected(null);
        }

        protected virtual void OnStateSelected(StateProvince state)
        {
            stateButton.Text = state?.Name ?? AccountCreationResources.SelectStateText;
        }

        protected virtual void CreateAccountButtonClick()
        {
            createAccountButton.Enabled = false;
            HideKeyboard();

            ViewModel.AddAccountAddressDataAndNavigate(new NewAccountAddressData
            {
                PostalCode = postalCodeEditText.Text,
            });
        }
    }
}
