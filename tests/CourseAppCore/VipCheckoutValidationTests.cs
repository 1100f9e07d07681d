using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using Xunit;

namespace Tests.CourseAppCore
{
    /// <summary>
    /// The address and contact rules the membership checkout and profile forms check before a
    /// purchase is sent.
    /// </summary>
    public class VipCheckoutValidationTests
    {
        [Theory]
        [InlineData("30301", "US", true)]
        [InlineData("30301-1234", "us", true)]
        [InlineData("3030", "US", false)]
        [InlineData("K1A 0B1", "CA", true)]
        [InlineData("30301", "CA", false)]
        public void PostalCodeFollowsTheCountry(string postalCode, string country, bool valid)
        {
            var reason = new ZipCodeValidator().ValidateValue(postalCode, true, country);

            Assert.Equal(valid, reason == ValidationReason.Success);
        }

        [Fact]
        public void RequiredFieldLeftBlankFailsButOptionalPasses()
        {
            var validator = new StateValidator();

            Assert.Equal(ValidationReason.Invalid, validator.ValidateValue("  ", true, "US"));
            Assert.Equal(ValidationReason.Valid, validator.ValidateValue(null, false, "US"));
            Assert.Equal(ValidationReason.Invalid, validator.ValidateValue("Georgia", true, "US"));
            Assert.Equal(ValidationReason.Valid, validator.ValidateValue("Bavaria", true, "DE"));
        }

        [Fact]
        public void NameWithDigitsIsReportedAsContainingCharacters()
        {
            var validator = new PersonNameValidator();

            Assert.Equal(ValidationReason.Valid, validator.ValidateValue("Mary-Jo O'Neil"));
            Assert.Equal(ValidationReason.PersonNameContainsCharacters, validator.ValidateValue("J0hn"));
        }

        [Fact]
        public void PhoneNeedsTenDigits()
        {
            var validator = new PhoneNumberValidator();

            Assert.Equal(ValidationReason.Valid, validator.ValidateValue("(404) 555-0199"));
            Assert.Equal(ValidationReason.Invalid, validator.ValidateValue("555-0199"));
        }
    }
}
