using System.Globalization;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// An amount in a currency as the SmartPlay API sends it.
    /// </summary>
    [DataContract]
    public class Money
    {
        public Money()
        {
        }

        public Money(decimal value, string currencyCode)
        {
            Value = value;
            CurrencyCode = currencyCode;
        }

        [DataMember]
        public decimal Value { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Two decimals with the currency's symbol, e.g. $12.50 for USD; an unknown code is
        /// written before the amount, e.g. "XYZ 12.50".
        /// </summary>
        public override string ToString()
        {
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                RegionInfo region;
                try
                {
                    region = new RegionInfo(culture.Name);
                }
                catch
                {
                    continue;
                }

                if (region.ISOCurrencySymbol == CurrencyCode)
                {
                    return Value.ToString("N2", CultureInfo.InvariantCulture).Insert(0, region.CurrencySymbol);
                }
            }

            return string.IsNullOrEmpty(CurrencyCode)
                ? Value.ToString("N2", CultureInfo.InvariantCulture)
                : $"{CurrencyCode} {Value.ToString("N2", CultureInfo.InvariantCulture)}";
        }

        /// <summary>
        /// Sums in the left operand's currency; a null operand counts as zero.
        /// </summary>
        public static Money operator +(Money left, Money right)
        {
            if (left == null)
            {
                return right;
            }

            return new Money(left.Value + (right?.Value ?? 0), left.CurrencyCode ?? right?.CurrencyCode);
        }

        public static Money operator *(Money left, decimal right) =>
            left == null ? null : new Money(left.Value * right, left.CurrencyCode);

        public static bool operator >(Money left, decimal right) => left?.Value > right;

        public static bool operator <(Money left, decimal right) => left?.Value < right;
    }
}
