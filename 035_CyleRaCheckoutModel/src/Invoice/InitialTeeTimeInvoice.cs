/*
 * Pairs a main tee-time invoice with an alternate one and a success flag, all exchanged as data
 * members.
 */
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Invoice
{
    [DataContract]
    public class InitialTeeTimeInvoice
    {
        [DataMember]
        public TeeTimeInvoice MainInvoice { get; set; }

        [DataMember]
        public TeeTimeInvoice AlternateInvoice { get; set; }

        [DataMember]
        public bool IsSuccessful { get; set; }
    }
}
