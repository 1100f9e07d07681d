/*
 * Checkout screen settings carried as a data contract: feature switches, HTML and plain copy for
 * the bay reservation section, ad and rewards section data paths and heights, and promo codes to
 * apply automatically. The account credit, gift card, guest checkout, Apple Pay and
 * scheduled-payment-text switches take their defaults from CheckoutConstant when an instance is
 * built. The other switches start false, and the strings start null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class CheckoutConfig
    {
        [DataMember]
        public bool ShowEstimatedSavings { get; set; }

        [DataMember]
        public string CustomerProfileAttributesAttributeName { get; set; }

        [DataMember]
        public int EstimatedSavingsDisplayThresHoldPercentInt { get; set; }

        /// <summary>
        /// The lead time is in minutes and starts at 0.
        /// </summary>
        [DataMember]
        public int SplitPaymentLeadTimeMinutes { get; set; } = 0;

        [DataMember]
        public bool ShowScheduledPaymentTextAlways { get; set; } = CheckoutConstant.ShowScheduledPaymentTextAlways;

        [DataMember]
        public bool HideBayReservationSection { get; set; }

        [DataMember]
        public string BayReservationCopyHtml { get; set; }

        [DataMember]
        public string PrePaidBayReservationCopyHtml { get; set; }

        [DataMember]
        public string BayRestervationDetailsCopy { get; set; }

        /// <summary>
        /// Android and iOS heights are nullable and separate, so null (no height given) is distinct
        /// from a height of 0.
        /// </summary>
        [DataMember]
        public int? AdSectionDroidHeight { get; set; }

        [DataMember]
        public int? AdSectioniOSHeight { get; set; }

        /// <summary>
        /// The ad and rewards sections are each located by a data path string, and both are null
        /// until configured.
        /// </summary>
        [DataMember]
        public string AdSectionDataPath { get; set; }

        [DataMember]
        public string RewardsSectionDataPath { get; set; }

        [DataMember]
        public bool IsAccountCreditApplicable { get; set; } = CheckoutConstant.IsAccountCreditApplicable;

        [DataMember]
        public bool IsGiftCardApplicable { get; set; } = CheckoutConstant.IsGiftCardApplicable;

        [DataMember]
        public bool IsGuestCheckoutEnabled { get; set; } = CheckoutConstant.IsGuestCheckoutEnabled;

        [DataMember]
        public bool IsExternalAdSectionHidden { get; set; }

        [DataMember]
        public bool IsCvvRequired { get; set; }

        [DataMember]
        public string AdWebViewHeader { get; set; }

        [DataMember]
        public bool IsApplePayEnabled { get; set; } = CheckoutConstant.IsApplePayEnabled;

        [DataMember]
        public bool IsInviteToPlayOrPaySectionHidden { get; set; }

        /// <summary>
        /// There is no initializer, so this is null rather than empty on a new instance. Each
        /// PromoCodeConfig entry carries one coupon code.
        /// </summary>
        [DataMember]
        public IList<PromoCodeConfig> AutoApplyPromoCodes { get; set; }
    }
}
