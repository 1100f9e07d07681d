/*
 * Card variant of PaymentMethod, carrying the card number, security code, name on card, billing
 * zip and an expiry month and year that are nullable and may be left unset.
 */
using Newtonsoft.Json;

namespace CyleRa.Business.CyleraAPI.Models.Products
{
    public class CreditCardPayment : PaymentMethod
    {
        /// <summary>
        /// Default type tag for this subtype. The base defaults to null, but here it names the
        /// card-payment contract so the serialized payment states its kind.
        /// </summary>
        public override string CType { get; set; } = "CreditCardPayment:#CyleRa.API.Contracts.DataContracts.SmartCourse";

        public string BillingZip
        {
            get;
            set;
        }

        public int? ExpirationMonth
        {
            get;
            set;
        }

        public int? ExpirationYear
        {
            get;
            set;
        }

        public string NameOnCard
        {
            get;
            set;
        }

        public string Number
        {
            get;
            set;
        }

        public string SecurityCode
        {
            get;
            set;
        }
    }
}
