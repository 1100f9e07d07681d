using System;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// The name and shipping address form: one labelled text field per value and the state and
    /// country spinners. Each field's edit is handed on through TextChanged with the field as sender.
    /// </summary>
    public class VipUserProfileInputViewHolder : BaseVipViewHolder
    {
        public TextInputLayout FirstNameTextFieldLayout { get; private set; }
        public TextInputEditText FirstNameTextField { get; private set; }
        public TextInputLayout LastNameTextFieldLayout { get; private set; }
        public TextInputEditText LastNameTextField { get; private set; }
        public TextInputLayout AddressLineTextFieldLayout { get; private set; }
        public TextInputEditText AddressLineTextField { get; private set; }
        public TextInputLayout CityTextFieldLayout { get; private set; }
        public TextInputEditText CityTextField { get; private set; }
        public TextInputLayout PostalCodeTextFieldLayout { get; private set; }
        public TextInputEditText PostalCodeTextField { get; private set; }
        public TextInputLayout PhoneNumberTextFieldLayout { get; private set; }
        public TextInputEditText PhoneNumberTextField { get; private set; }
        public Spinner StateProvinceSpinner { get; private set; }
        public Spinner CountrySpinner { get; private set; }

        public Action<object, EventArgs> TextChanged;

        public VipUserProfileInputViewHolder(View itemView) : base(itemView)
        {
            FirstNameTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.firstNameTextFieldLayout);
            FirstNameTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.firstNameTextField);
            LastNameTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.lastNameTextFieldLayout);
            LastNameTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.lastNameTextField);
            AddressLineTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.addressLineTextFieldLayout);
            AddressLineTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.addressLineTextField);
            CityTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.cityTextFieldLayout);
            CityTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.cityTextField);
            PostalCodeTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.postalCodeTextFieldLayout);
            PostalCodeTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.postalCodeTextField);
            PhoneNumberTextFieldLayout = itemView.FindViewById<TextInputLayout>(Resource.Id.phoneNumberTextFieldLayout);
            PhoneNumberTextField = itemView.FindViewById<TextInputEditText>(Resource.Id.phoneNumberTextField);
            StateProvinceSpinner = itemView.FindViewById<Spinner>(Resource.Id.stateProvinceSpinner);
            CountrySpinner = itemView.FindViewById<Spinner>(Resource.Id.countrySpinner);

            foreach (var field in new EditText[] { FirstNameTextField, LastNameTextField, AddressLineTextField, CityTextField, PostalCodeTextField, PhoneNumberTextField })
            {
                field.TextChanged += OnTextChanged;
            }
        }

        void OnTextChanged(object sender, EventArgs e)
        {
            TextChanged?.Invoke(sender, e);
        }
    }
}
