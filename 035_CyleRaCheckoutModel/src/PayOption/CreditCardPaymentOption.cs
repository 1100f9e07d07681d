/*
 * Saved credit card in a wallet, holding name, type, number, expiry month and year as strings,
 * billing address fields and flags. FourDigitExpirationYear widens the stored year through the
 * invariant calendar and caches the result. IsExpired compares the stored year and month with a
 * reference date, and treats blank or unparsable values as expired. Equals matches two options by
 * WalletOptionId when both have one, and otherwise compares them field by field. It uses
 * GetNonNullLastFour, so a stored LastFour and one cut from Number compare alike.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Calendar = System.Globalization.Calendar;

namespace CyleRa.Checkout.Model.PayOption
{
    [DataContract]
    public class CreditCardPaymentOption : PaymentOptionBase
    {
        /// <summary>
        /// Read once when the type is initialized, as the current year plus 50; it is applied only
        /// when the calendar below is writable.
        /// </summary>
        public static int TwoDigitYearMax = DateTime.Now.Year + 50;

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string ExpirationMonth { get; set; }

        [DataMember]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Cache for FourDigitExpirationYear; it stays null while ExpirationYear cannot be parsed,
        /// so each read retries the conversion.
        /// </summary>
        public string _fourDigitExpirationYear;

        public string FourDigitExpirationYear
        {
            get
            {
                if ( _fourDigitExpirationYear == null )
                {
                    // Any parse or range error is swallowed, which leaves the cache null and makes
                    // the getter return null.
                    try
                    {
                        Calendar cal = CultureInfo.InvariantCulture.Calendar;
                        // A read-only calendar keeps its own two-digit window and is used as it
                        // is.
                        if ( !cal.IsReadOnly )
                        {
                            cal.TwoDigitYearMax = TwoDigitYearMax;
                        }
                        int twoDigitYear = int.Parse( ExpirationYear );
                        // A two-digit year maps into the hundred years ending at TwoDigitYearMax,
                        // so with a max of 2075, 30 gives 2030 and 80 gives 1980; a year of 100 or
                        // more is returned unchanged.
                        _fourDigitExpirationYear = $"{cal.ToFourDigitYear( twoDigitYear )}";
                    }
                    catch
                    {
                    }
                }

                return _fourDigitExpirationYear;
            }
        }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string LastFour { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsCvvRequired { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "CreditCardPaymentOption:#CyleRa.API.Contracts.DataContracts";

        /// <summary>
        /// Checks the card against the local current time.
        /// </summary>
        public bool IsExpired() => IsExpired( DateTime.Now );

        /// <summary>
        /// Compares the last two digits of the reference year with ExpirationYear as stored (parsed
        /// into expiredMonth); the months are compared only when the two years match.
        /// </summary>
        internal bool IsExpired( DateTime expirationReference )
        {
            // A card with no month or no year counts as expired.
            if ( string.IsNullOrWhiteSpace( ExpirationMonth ) || string.IsNullOrWhiteSpace( ExpirationYear ) )
            {
                return true;
            }
            try
            {
                int expiredMonth = int.Parse( ExpirationYear );
                // Substring(2) keeps the last two digits of a four-digit year, so 2025 gives 25.
                int currentMonth = int.Parse( expirationReference.Year.ToString().Substring( 2 ) );

                if ( currentMonth > expiredMonth )
                {
                    // Wrap across a century: a reference year ending in 98 with a card year of 03
                    // is read as a later card, so it is not expired.
                    if ( expiredMonth < 15 && currentMonth > 85 )
                    {
                        return false;
                    }
                    return true;
                }
                if ( currentMonth < expiredMonth )
                {
                    // The opposite wrap: a reference year ending in 03 with a card year of 98 is
                    // read as an earlier card, so it is expired.
                    if ( currentMonth < 15 && expiredMonth > 85 )
                    {
                        return true;
                    }
                    return false;
                }

                // When the years match, ExpirationMonth (parsed into expiredYear) decides, and the
                // card expires only after that month, so month 06 is still valid in June and
                // expired in July.
                int expiredYear = int.Parse( ExpirationMonth );
                int currentYear = expirationReference.Month;

                return currentYear > expiredYear;
            }
            catch
            {
                // A non-numeric month or year counts as expired.
                return true;
            }
        }

        /// <summary>
        /// Returns LastFour when it is not blank; otherwise it strips spaces from Number and
        /// returns the last four characters, or all of them when fewer, so "1234 5678" gives
        /// "5678". Number must then be non-null.
        /// </summary>
        public string GetNonNullLastFour()
        {
            if ( !string.IsNullOrWhiteSpace( LastFour ) )
            {
                return LastFour;
            }
            string digits = Number.Replace( " ", string.Empty );
            return digits.Substring( Math.Max( 0, digits.Length - 4 ) );
        }

        public override bool Equals( object obj )
        {
            if ( this == obj )
            {
                return true;
            }
            if ( !( obj is CreditCardPaymentOption ) )
            {
                return false;
            }

            var that = obj as CreditCardPaymentOption;

            // Two nonzero wallet ids settle the result on their own, even when the card fields
            // differ; a zero on either side falls through to the field checks.
            if ( WalletOptionId != 0 && that.WalletOptionId != 0 )
            {
                return WalletOptionId == that.WalletOptionId;
            }

            // Each nullable string is compared so that null equals only null.
            if ( Name != null ? !Name.Equals( that.Name ) : that.Name != null )
            {
                return false;
            }

            if ( Type != that.Type )
            {
                return false;
            }

            // Throws when either option has a blank LastFour and a null Number.
            if ( !GetNonNullLastFour().Equals( that.GetNonNullLastFour() ) )
            {
                return false;
            }

            if ( ExpirationMonth != null ? !ExpirationMonth.Equals( that.ExpirationMonth ) : that.ExpirationMonth != null )
            {
                return false;
            }
            if ( ExpirationYear != null ? !ExpirationYear.Equals( that.ExpirationYear ) : that.ExpirationYear != null )
            {
                return false;
            }
            if ( Address != null ? !Address.Equals( that.Address ) : that.Address != null )
            {
                return false;
            }
            if ( PostalCode != null ? !PostalCode.Equals( that.PostalCode ) : that.PostalCode != null )
            {
                return false;
            }
            return CountryCode != null ? CountryCode.Equals( that.CountryCode ) : that.CountryCode == null;
        }

        /// <summary>
        /// Equals lets a shared wallet id alone decide, and otherwise compares the card fields
        /// whatever the ids, so two equal options may have no field or id in common. Every option
        /// therefore hashes alike, and Equals tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
