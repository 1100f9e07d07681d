using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.Mobile.Validation.Data.Validators
{
    /// <summary>
    /// A blank value passes when it is not required and fails when it is; any other value is
    /// checked by the validator's own rule.
    /// </summary>
    public abstract class TextValidator
    {
        public virtual ValidationReason ValidateValue(string value, bool isRequired = true, string countryCode = null)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return isRequired ? ValidationReason.Invalid : ValidationReason.Valid;
            }

            return Validate(value.Trim(), countryCode?.Trim().ToUpperInvariant());
        }

        protected abstract ValidationReason Validate(string value, string countryCode);
    }

    /// <summary>
    /// Letters (any alphabet), spaces, apostrophes, hyphens and periods; at most 50 characters.
    /// </summary>
    public class PersonNameValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            if (value.Length > 50)
            {
                return ValidationReason.Invalid;
            }

            return Regex.IsMatch(value, @"^[\p{L}][\p{L}\p{M} '\-.]*$") ? ValidationReason.Valid : ValidationReason.PersonNameContainsCharacters;
        }
    }

    /// <summary>
    /// A ten-digit number, optionally with a country prefix and the usual separators.
    /// </summary>
    public class PhoneNumberValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            return Regex.IsMatch(value, @"^(\+\d{1,2})?[\s]?\(?\d{3}\)?[\s.-]?\d{3}[\s.-]?\d{4}$") ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// A street line of at most 100 characters.
    /// </summary>
    public class AddressValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            return value.Length <= 100 ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// Letters, spaces, apostrophes, hyphens and periods; at most 50 characters.
    /// </summary>
    public class CityNameValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            return value.Length <= 50 && Regex.IsMatch(value, @"^[\p{L}][\p{L}\p{M} '\-.]*$") ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// A two-letter country code.
    /// </summary>
    public class CountryValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            return Regex.IsMatch(value, "^[A-Za-z]{2}$") ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// A two-letter code in the United States and Canada; elsewhere any name of at most 50
    /// characters.
    /// </summary>
    public class StateValidator : TextValidator
    {
        protected override ValidationReason Validate(string value, string countryCode)
        {
            if (countryCode == "US" || countryCode == "CA")
            {
                return Regex.IsMatch(value, "^[A-Za-z]{2}$") ? ValidationReason.Valid : ValidationReason.Invalid;
            }

            return value.Length <= 50 ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// A US ZIP (12345 or 12345-6789), a Canadian code (A1A 1A1), or elsewhere 2 to 10 letters,
    /// digits, spaces or hyphens.
    /// </summary>
    public class ZipCodeValidator : TextValidator
    {
        public static bool IsPostalCodeRequired(string countryCode)
        {
            var code = countryCode?.Trim().ToUpperInvariant();
            return code == "US" || code == "CA";
        }

        protected override ValidationReason Validate(string value, string countryCode)
        {
            string pattern;
            switch (countryCode)
            {
                case "US":
                    pattern = @"^\d{5}(-\d{4})?$";
                    break;
                case "CA":
                    pattern = @"^[A-Za-z]\d[A-Za-z] ?\d[A-Za-z]\d$";
                    break;
                default:
                    pattern = @"^[A-Za-z0-9][A-Za-z0-9 \-]{1,9}$";
                    break;
            }

            return Regex.IsMatch(value, pattern) ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    public class EmailValidator : TextValidator
    {
        public virtual bool VerifyEmail(string email) => ValidateValue(email) == ValidationReason.Valid;

        protected override ValidationReason Validate(string value, string countryCode)
        {
            return value.Length <= 150 && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// Letters and digits, 5 to 20 characters.
    /// </summary>
    public class UsernameValidator : TextValidator
    {
        public const int UsernameMinLength = 5;
        public const int UsernameMaxLength = 20;

        protected override ValidationReason Validate(string value, string countryCode)
        {
            return value.Length >= UsernameMinLength && value.Length <= UsernameMaxLength && Regex.IsMatch(value, "^[A-Za-z0-9]+$")
                ? ValidationReason.Valid
                : ValidationReason.Invalid;
        }
    }

    /// <summary>
    /// The password must match every policy expression; the description of each one it misses
    /// is kept in <see cref="ErrorMessages"/>.
    /// </summary>
    public class PasswordValidator
    {
        public IList<string> ErrorMessages { get; } = new List<string>();

        public virtual ValidationReason ValidateValue(string password, IList<string> regexes, IList<string> descriptions)
        {
            ErrorMessages.Clear();
            var value = password ?? string.Empty;
            for (var i = 0; i < (regexes?.Count ?? 0); i++)
            {
                if (!Regex.IsMatch(value, regexes[i] ?? string.Empty))
                {
                    ErrorMessages.Add(descriptions != null && i < descriptions.Count ? descriptions[i] : regexes[i]);
                }
            }

            return string.IsNullOrEmpty(password) || ErrorMessages.Count > 0 ? ValidationReason.Invalid : ValidationReason.Valid;
        }
    }

    /// <summary>
    /// The person must be at least 18 years old on today's date.
    /// </summary>
    public class LegalAgeValidator
    {
        public const int LegalAge = 18;

        public virtual ValidationReason ValidateValue(DateTime dateOfBirth, bool isRequired = true)
        {
            if (dateOfBirth == default(DateTime))
            {
                return isRequired ? ValidationReason.Invalid : ValidationReason.Valid;
            }

            var today = DateTime.Today;
            var age = today.Year - dateOfBirth.Year;
            if (dateOfBirth.Date > today.AddYears(-age))
            {
                age--;
            }

            return age >= LegalAge ? ValidationReason.Valid : ValidationReason.Invalid;
        }
    }
}
