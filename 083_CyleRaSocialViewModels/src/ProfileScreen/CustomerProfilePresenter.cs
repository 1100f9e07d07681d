/*
 * Static holder for the customer profile form's two callback contracts. One receives each edited
 * value, typed by kind of field. The other supplies the current values, which are nullable or
 * given as string codes for country and state. The class holds no state itself.
 */
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.Models.Enumerations;
using System;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public static class CustomerProfilePresenter
    {
        public interface IValueChangeHandler
        {
            void OnFieldChanged(UserProfileField field, string value);

            void OnGenderChanged(Gender gender);

            void OnDateOfBirthChanged(DateTime dateOfBirth);

            void OnCountryChanged(Country country);

            void OnStateProvinceChanged(StateProvince stateProvince);

            void OnGolfHandicapChanged(float? value);
        }

        public interface IValueProvider
        {
            Gender? Gender { get; }

            DateTime? DateOfBirth { get; }

            string CountryCode { get; }

            string StateProvinceCode { get; }
        }
    }
}
