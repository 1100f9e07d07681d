/*
 * Copy and switches for offering a VIP membership in the checkout side cart: HTML toggle text, two
 * savings descriptions with a {0} amount, messages for adding, removing and unsupported payment,
 * accepted course currencies, and account-creation text. The empty constructor adds nothing beyond
 * the initializers.
 */
using System.Runtime.Serialization;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// VipSideCartConfig
    /// </summary>
    [DataContract]
    public class VipSideCartConfig
    {
        /// <summary>
        /// HTML with an inline link, so it must be shown by something that renders markup; it has
        /// no format slot.
        /// </summary>
        [DataMember]
        public string CheckoutToggleHtml = @"Waive my fees and give me 25% more rewards points with a CyleRa VIP membership for just $99 a year! By selecting the toggle, I agree to the <a href='https://www.teebooking.example/vip/terms-and-conditions'>Terms and Conditions</a> of the CyleRa VIP program.";

        /// <summary>
        /// {0} takes the estimated savings amount; the switch below, on by default, goes with this
        /// description.
        /// </summary>
        [DataMember]
        public string EstimatedSavingsSideCartDescription = "Add a 7-day free trial of the LanreDor+ annual membership. You are estimated to save {0} by waiving fees on 10 bookings (Up to 4 players per booking) each year, $10 anytime monthly tee time credits ($120 annual value), cancellation protection on up to 10 bookings, unlimited streaming of LanreDor originals and instruction, plus more!";

        /// <summary>
        /// {0} takes the amount taken off today's booking.
        /// </summary>
        [DataMember]
        public string InstantSavingsSideCartDescription = "Add a one-year membership to your cart now and receive {0} off of your tee time booking today! Plus, you'll get a full year of savings including waived booking fees, monthly tee time credits, and cancellation protection on up to 10 bookings every year";

        [DataMember]
        public bool EnableEstimatedSavingsSideCart = true;
       
        [DataMember]
        public string LearnMoreUrl = "https://www.teebooking.example/vip";

        [DataMember]
        public string PurchaseAddedMessage = "CyleRa VIP membership has been added to this purchase.";

        [DataMember]
        public string PurchaseAcknowledgeRemoveMessage = "Are you sure you want to remove the CyleRa VIP membership from this purchase?";

        /// <summary>
        /// Lists payment types that cannot pay for the membership; it is shown as plain text, not
        /// HTML.
        /// </summary>
        [DataMember]
        public string PurchaseUnsupportedPaymentTypeMessage = "Masterpass and gift cards are not applicable forms of payment for VIP memberships. Please select a valid credit or debit card to complete your CyleRa VIP membership purchase.";

        /// <summary>
        /// Currency codes, only USD by default. The default is an array, so Add throws
        /// NotSupportedException until the list is replaced.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.IList<string> AcceptedCourseCurrency = new[]
        {
            "USD"
        };

        [DataMember]
        public string CreateAccountAction = "Create Account & Continue";

        /// <summary>
        /// HTML with two inline links, shown next to CreateAccountAction.
        /// </summary>
        [DataMember]
        public string CreateAccountAgreement = "By clicking Create Account & Continue you are indicating that you have read and agree to the <a href='https://book.teebooking.example/support/about-us/terms'>Terms of Use</a> and <a href='https://www.mediaparent.example/privacy?intake=Golf'>Privacy Policy</a>";

        public VipSideCartConfig()
        {
        }
    }
}
