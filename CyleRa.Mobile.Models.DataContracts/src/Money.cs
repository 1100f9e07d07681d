using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// An amount with its ISO currency code, as the API sends it.
    /// </summary>
    [DataContract]
    public class Money
    {
        public Money()
        {
        }

        public Money(string currencyCode, decimal value)
        {
            CurrencyCode = currencyCode;
            Value = value;
        }

        [DataMember]
        public decimal Value { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }

        public static explicit operator decimal(Money money)
        {
            return money.Value;
        }
    }
}
