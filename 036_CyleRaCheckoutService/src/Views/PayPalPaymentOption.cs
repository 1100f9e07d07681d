/*
 * PayPal direct payment option, serialized with a __type member that names the server-side
 * contract type. A shared static Instance is also exposed.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Views
{
    public class PayPalPaymentOption : PaymentOptionBase
    {
        public static PayPalPaymentOption Instance = new PayPalPaymentOption();

        [DataMember]
        public string PayPalDirectPaymentOrderID { get; set; }

        /// <summary>
        /// Preset on every new object, so serialized output always carries this type name unless it
        /// is overwritten.
        /// </summary>
        [DataMember(Name = "__type")]
        public string CType { get; set; } = "PayPalDirectPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
