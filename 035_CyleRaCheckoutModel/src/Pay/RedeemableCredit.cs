/*
 * Redeemable credit identified by its Number and carrying a Money balance; equality and hashing
 * use Number alone, so two instances with different balances still compare equal.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class RedeemableCredit
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public Money Balance { get; set; }

        public override bool Equals( object obj )
        {
            // Any RedeemableCredit subclass passes this test, so a GiftCard and a Voucher with the
            // same Number are equal.
            if ( obj is RedeemableCredit )
            {
                RedeemableCredit control = (RedeemableCredit)obj;
                return Number == control.Number;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A null Number hashes to 0, which agrees with Equals, where two null numbers compare
            // equal.
            return Number != null ? Number.GetHashCode() : 0;
        }
    }
}
