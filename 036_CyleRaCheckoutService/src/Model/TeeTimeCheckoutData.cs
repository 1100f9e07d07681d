/*
 * Holds the state of one tee-time checkout as the flow moves from the first quote to the final
 * order. The constructor captures the starting rate, player count and feature switches. Later,
 * invoices drive the derived counts, prices and switches. GetDisplayInvoice chooses between the
 * final checkout state and the plain tee-time invoice, and setting TeeTimeInvoice clears that
 * final state. After purchase, the result and confirmation properties are filled per booking part,
 * and GetErrorMessages and IsPurchaseSuccessful read them; one-shot Take methods hand out messages
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.VIP;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Checkout.Service.Model
{
    public class TeeTimeCheckoutData
    {
        public readonly bool IsAlternateTeeTimeEnabled;
        public readonly bool IsVipEnabled;
        public readonly bool IsVoxEnabled;

        /// <summary>
        /// Used by RateId only while there is no display invoice; once an invoice exists, its
        /// TeeTimeRateID takes over.
        /// </summary>
        private readonly long _initialRateId;

        public readonly int FacilityId;
        public readonly int ApplicationId;
        public readonly bool IsIOS;

        public readonly int? PrimaryReservationId;

        /// <summary>
        /// Static, so one value is shared by every checkout instance; any value above zero makes
        /// IsSplitReservationEnabled use the lead-time check instead of the invoice's own flag.
        /// </summary>
        public static int SplitPaymentLeadTimeMinutes { get; set; }

        public bool IsPnas { get; protected set; }

        // ReSharper disable once TooManyArguments
        public TeeTimeCheckoutData(int facilityId, int applicationId, long rateId, int playerCount,
            bool isAlternateTeeTimeEnabled, bool isVipEnabled, bool isVoxEnabled,
            int vipProductId, int preferredVipProductPriceId, string oneTimePromoCode,
            VipProductSelector vipProductSelector, bool isIOS,
            int? primaryReservationId = null, bool isPnas = false)
        {
            IsPnas = isPnas;
            FacilityId = facilityId;
            ApplicationId = applicationId;
            IsIOS = isIOS;

            _initialRateId = rateId;
            _initialPlayerCount = playerCount;
            IsAlternateTeeTimeEnabled = isAlternateTeeTimeEnabled;
            IsVipEnabled = isVipEnabled;
            IsVoxEnabled = isVoxEnabled;
            // Visibility starts equal to the enabled switch, but IsVoxVisible has a public setter
            // and can change on its own later, while IsVoxEnabled stays fixed.
            IsVoxVisible = isVoxEnabled;
            VipProduct = new VipProductCheckoutData(vipProductSelector);
            _oneTimePromoCode = oneTimePromoCode;
            PrimaryReservationId = primaryReservationId;
        }

        public readonly AlternateOfferData AlternateOffer = new AlternateOfferData();
        public readonly PaymentData Payment = new PaymentData();

        public bool ShowRestrictedRate { get; set; } = true;
        public bool ShowVipAddSuccess { get; set; } = true;
        public List<CharitableDonation> Donations { get; set; }
        public VipProductCheckoutData VipProduct { get; protected set; }

        protected INorsaNexGeneralProvider GenProvider =>
            ServiceLocator.Get<INorsaNexGeneralProvider>();

        public TeeTimeInvoice GetDisplayInvoice()
        {
            // The final checkout invoice wins whenever a final state exists; because the
            // TeeTimeInvoice setter clears FinalCheckoutState, a newly set tee-time invoice
            // becomes the display invoice until a new final state is assigned.
            return FinalCheckoutInvoice ?? TeeTimeInvoice;
        }

        private int _initialPlayerCount;
        public int InitialPlayerCount
        {
            // Only 1 to 4 is honoured on read; a stored 0 or 6 reads as 1, a stored 3 reads as 3,
            // while the setter keeps the raw value.
            get => _initialPlayerCount is >= 1 and <= 4 ? _initialPlayerCount : 1;
            set => _initialPlayerCount = value;
        }

        private int _initialGroupSizeLimit;
        public int InitialGroupSizeLimit
        {
            // Only 4 to 8 is honoured on read; the default 0 reads as 4, a stored 6 reads as 6.
            get => _initialGroupSizeLimit is >= 4 and <= 8 ? _initialGroupSizeLimit : 4;
            set => _initialGroupSizeLimit = value;
        }

        public int PlayerCount
        {
            get
            {
                var displayInvoice = GetDisplayInvoice();
                if (displayInvoice == null)
                {
                    return InitialPlayerCount;
                }
                var alternateDisplayInvoice = GetAlternateDisplayInvoice();
                // Totals every booked part: display invoice plus alternate, partner and guest
                // invoices; e.g. 2 main, 1 alternate, 1 partner and 1 guest give 5.
                var mainPlayerCount = displayInvoice.PlayerCount + (alternateDisplayInvoice?.PlayerCount ?? 0);
                var partnersPlayerCount = FinalCheckoutState?.OrderInv?.PartnersTeeTimeInvoices?.Sum(x => x.Invoice.PlayerCount) ?? 0;
                var guestPlayerCount = FinalCheckoutState?.OrderInv?.GuestTeeTimeInvoice?.Invoice?.PlayerCount ?? 0;
                var playerCount = mainPlayerCount + guestPlayerCount + partnersPlayerCount;
                return playerCount;
            }
        }

        public int MainPlayerCount
        {
            get
            {
                var displayInvoice = GetDisplayInvoice();
                if (displayInvoice == null)
                {
                    return InitialPlayerCount;
                }
                // When the guest rate is active and the user is signed in, main players are the
                // partners on the main rate plus the buyer; e.g. 3 partners with 2 UseMainRate
                // give 3.
                var isGuestAsMember = IsGuestRateActive && IsAuthenticated();
                var partnersPlayerCount = FinalCheckoutState?.OrderInv?.PartnersTeeTimeInvoices?.Sum(x => x.Invoice.PlayerCount) ?? 0;
                var mainPlayerCount = isGuestAsMember
                    ? GolfPartnersMembersCount + 1
                    : displayInvoice.PlayerCount + partnersPlayerCount;
                return mainPlayerCount;
            }
        }

        public int GolfPartnersCount => GolfPartners?.Count() ?? 0;
        public int GolfPartnersMembersCount => GolfPartners?.Count(x => x.UseMainRate == true) ?? 0;
        public int AlternatePartnersPlayerCount
        {
            get
            {
                // Whatever is neither member nor guest-rate counts as alternate; e.g. 5 partners,
                // 2 on the main rate and 1 on the guest rate leave 2.
                return GolfPartnersCount - GolfPartnersMembersCount - GuestPartnersPlayerCount;
            }
        }

        /// <summary>
        /// Unlike AlternatePartnersPlayerCount, this leaves out empty partner slots and counts only
        /// partners flagged for neither main nor guest rate.
        /// </summary>
        public int NotEmptyAlternatePartnersPlayerCount => GolfPartners?.Count(p => !p.IsEmpty && p.UseMainRate != true && p.UseGuestRate != true) ?? 0;
        public int GuestPartnersPlayerCount => GolfPartners?.Count(p => p.UseGuestRate == true) ?? 0;

        /// <summary>
        /// Reads only the alternate tee-time invoice, whereas AlternatePlayerCount below prefers
        /// the alternate invoice held in the final order.
        /// </summary>
        public int TotalAlternatePlayerCount => AlternateTeeTimeInvoice?.PlayerCount ?? 0;
        public int AlternatePlayerCount => GetAlternateDisplayInvoice()?.PlayerCount ?? 0;

        public TeeTimeInvoice GetAlternateDisplayInvoice()
        {
            // Prefers the alternate invoice inside the final order state and falls back to the
            // separately held alternate tee-time invoice.
            return AlternateInvoice?.Invoice ?? AlternateTeeTimeInvoice;
        }

        public decimal? AlternateSinglePlayerPriceAmount
        {
            get
            {
                var invoice = GetAlternateDisplayInvoice();
                if (invoice == null) return null;
                var playerPrice = invoice.TotalDue.GreensFeeItem.Original;
                var playerCount = invoice.PlayerCount;
                // Per-player price is the original greens fee divided by players; 100 for 4
                // players gives 25, and a count of 0 or 1 leaves the total unchanged.
                playerPrice = playerCount > 1 ? playerPrice / playerCount : playerPrice;
                return playerPrice;
            }
        }

        public bool IsGuestRateActive => Facility?.IsGuestRateActive ?? false;
        public int? GuestRate => Facility?.GuestRate;

        /// <summary>
        /// Partner booking needs the guest rate to be active as well; without a facility, both read
        /// false.
        /// </summary>
        public bool IsPartnerBookingActive => (Facility?.IsPartnerBookingActive ?? false) && IsGuestRateActive;
        public bool HasAlternativeRate => AlternateRateId != null;
        public long? AlternateRateId => Facility?.AlternateRateId;
        public bool IsFeaturedProductsActive => Facility?.IsFeaturedProductsActive ?? false;

        /// <summary>
        /// Falls back to the plain tee-time invoice until a final order invoice exists.
        /// </summary>
        public TeeTimeInvoice MemberInvoice => FinalCheckoutState?.OrderInv?.TeeTimeInvoice ?? TeeTimeInvoice;
        public RateOverrideTeeTimeInvoice GuestInvoice
        {
            get => FinalCheckoutState?.OrderInv?.GuestTeeTimeInvoice;
            set
            {
                // Writes only when a final order invoice exists; otherwise the assigned value is
                // dropped and the getter keeps returning null.
                if (FinalCheckoutState?.OrderInv != null)
                {
                    FinalCheckoutState.OrderInv.GuestTeeTimeInvoice = value;
                }
            }
        }

        public RateOverrideTeeTimeInvoice AlternateInvoice
        {
            get => FinalCheckoutState?.OrderInv?.AlternateTeeTimeInvoice;
            set
            {
                // Same rule as GuestInvoice: without a final order invoice, the assignment has no
                // effect.
                if (FinalCheckoutState?.OrderInv != null)
                {
                    FinalCheckoutState.OrderInv.AlternateTeeTimeInvoice = value;
                }
            }
        }

        public GolfPartnerInvoiceContainer[] PartnersInvoices
        {
            get => FinalCheckoutState?.OrderInv?.PartnersTeeTimeInvoices;
            set
            {
                // Same rule as GuestInvoice: without a final order invoice, the assignment has no
                // effect.
                if (FinalCheckoutState?.OrderInv != null)
                {
                    FinalCheckoutState.OrderInv.PartnersTeeTimeInvoices = value;
                }
            }
        }


        public IEnumerable<ErrorMessageCode> GetErrorMessages()
        {
            // Gathers filtered errors from the main, guest, alternate and partner results in that
            // order, and each missing result adds nothing; a featured-products failure is appended
            // last.
            var messages = TeeTimeFailResult?.Errors?.GetFilteredMessages()
                           ?? Enumerable.Empty<ErrorMessageCode>();
            messages = messages.Concat(GuestTeeTimeFailResult?.Errors?.GetFilteredMessages() ?? Enumerable.Empty<ErrorMessageCode>());
            messages = messages.Concat(AlternateTeeTimeFailResult?.Errors?.GetFilteredMessages() ?? Enumerable.Empty<ErrorMessageCode>());
            // The partner messages are copied into an array when this method runs, while the other
            // parts stay lazy until the caller enumerates them.
            messages = messages.Concat(PartnersCheckoutData?.SelectMany(p => p.Confirmation.TeeTimeFailResult?.Errors?.GetFilteredMessages() ?? Enumerable.Empty<ErrorMessageCode>()).ToArray() ?? Enumerable.Empty<ErrorMessageCode>());
            if (FeaturedProductsFailResult != null)
            {
                messages = messages.Append(FeaturedProductsFailResult);
            }
            return messages;
        }

        public void CorrectPlayerCount(ref int playerCount)
        {
            // Top golf ranges force the count to 1 through the ref parameter; the chosen group
            // size is kept separately via SetGroupSize.
            if (CheckoutUiUtil.IsGolfRangeTopGolf(GolfRange))
            {
                playerCount = 1;
            }
        }

        public void SetGroupSize(int selectedPlayerCount)
        {
            // Group size is tracked only for Top golf ranges; every other range resets it to null.
            GroupSize = CheckoutUiUtil.IsGolfRangeTopGolf(GolfRange) ? selectedPlayerCount : null;
        }

        public int? GroupSize { get; set; }

        public int GroupSizeLimit
        {
            get
            {
                var limit = InitialGroupSizeLimit;
                // With no facility or no invoice, the clamped initial limit is used; for Top golf,
                // the invoice's own limit is returned without clamping.
                if (Facility == null || GetDisplayInvoice() == null) return limit;
                if (CheckoutUiUtil.IsGolfRangeTopGolf(Facility.GolfRange))
                {
                    return GetDisplayInvoice().GroupSizeLimit;
                }
                return limit;
            }
        }

        public FacilitySummary Facility { get; set; }
        public DateTime TeeTimeDateTime { get; set; }
        public IList<RateTag> RateTags { get; set; }
        /// <summary>
        /// Rate tags are hidden for Top golf ranges.
        /// </summary>
        public IList<RateTag> DisplayRateTags => CheckoutUiUtil.IsGolfRangeTopGolf(GolfRange) ? null : RateTags;

        /// <summary>
        /// Without a facility, the range defaults to Ppf, so IsPlayerRuleApplicable is then true.
        /// </summary>
        public GolfRange GolfRange => Facility?.GolfRange ?? GolfRange.Ppf;
        public bool IsPlayerRuleApplicable => GolfRange == GolfRange.Ppf;
        public PlayerRule GetAllowedPlayerRule(PlayerRule selectedPlayerRule)
        {
            var allowedPlayerRule = selectedPlayerRule;
            var displayInvoice = GetDisplayInvoice();
            // For an alternate tee time, the rule is rebuilt from the invoice's player count;
            // otherwise the invoice's rule is used, and without an invoice the caller's choice
            // passes through.
            if (IsAlternateTeeTime && displayInvoice != null)
            {
                allowedPlayerRule = PlayerRuleUtil.FromCount(displayInvoice.PlayerCount);
            }
            else if (displayInvoice != null)
            {
                allowedPlayerRule = displayInvoice.PlayerRule;
            }
            return allowedPlayerRule;
        }


        public long RateId => GetDisplayInvoice()?.TeeTimeRateID ?? _initialRateId;

        private TeeTimeInvoice _teeTimeInvoice;
        public TeeTimeInvoice TeeTimeInvoice
        {
            get => _teeTimeInvoice;
            set
            {
                _teeTimeInvoice = value;
                // Clearing the final state makes the display invoice revert to this one, and it
                // makes GuestInvoice, AlternateInvoice and PartnersInvoices read null, with their
                // setters ignored, until a new state is set.
                FinalCheckoutState = null;
            }
        }

        public CheckoutInvoiceState FinalCheckoutState { get; set; }
        public TeeTimeInvoice FinalCheckoutInvoice => FinalCheckoutState?.Invoice;

        /// <summary>
        /// The display invoice is treated as the alternate tee time when its rate id matches the
        /// alternate offer's rate id.
        /// </summary>
        public bool IsAlternateTeeTime => GetDisplayInvoice()?.TeeTimeRateID == AlternateOffer.RateId;

        public OrderInvoice FinalOrderInvoice { get; set; }

        public decimal SinglePlayerPriceAmount
        {
            get
            {
                var invoice = GetDisplayInvoice();
                // With no invoice, the price is zero and the count is 0, so zero is returned.
                var playerPrice = invoice?.TotalDue.GreensFeeItem.Original ?? decimal.Zero;
                var playerCount = invoice?.PlayerCount ?? 0;

                playerPrice = playerCount > 1 ? playerPrice / playerCount : playerPrice;
                return playerPrice;
            }
        }

        public bool AreFeesWaived
        {
            get
            {
                var invoice = GetDisplayInvoice();
                var transactionFeeItem = invoice?.TotalDue?.TransactionFeeItem;
                // Fees count as waived only when a transaction fee item exists and its total is
                // exactly zero; a missing item maps to -1 and yields false.
                return (transactionFeeItem?.Total ?? decimal.MinusOne) == decimal.Zero;
            }
        }

        public string TakeRestrictedRateMessage()
        {
            var message = string.Empty;
            // One-shot: the first call that finds an invoice returns its message and clears the
            // flag, and later calls return an empty string; calls made before any invoice exists
            // keep the flag set.
            if (ShowRestrictedRate)
            {
                if (GetDisplayInvoice() != null)
                {
                    ShowRestrictedRate = false;
                    message = GetDisplayInvoice().RestrictedRateMessage;
                }
            }
            return message;
        }

        public virtual void SetDonations(List<CharitableDonation> donations)
        {
            Donations = donations?.Select(x =>
            {
                // A donation amount of -1 marks the charity support as None; any other amount
                // clears the support type to null. The objects are changed in place, and a null
                // list becomes an empty list.
                x.SelectedCharitySupportType = x.DonationAmount == decimal.MinusOne ? (int?)CharitySupport.None : null;
                return x;
            }).ToList() ?? new List<CharitableDonation>();
        }

        private string _oneTimePromoCode;
        public string TakeOneTimePromoCode()
        {
            // Returns the code given to the constructor on every call; the stored value is not
            // cleared.
            var promoCode = _oneTimePromoCode;
            return promoCode;
        }

        public bool IsSplitPaymentOn { get; set; }

        public bool IsSplitPaymentEnabled
        {
            get
            {
                var invoice = GetDisplayInvoice();
                if (invoice == null)
                {
                    return false;
                }

                // Splitting also needs more than one player, so a single-player invoice reads
                // false even when splitting is available.
                return IsSplitPaymentAvailable && invoice.PlayerCount > 1;
            }
        }

        public bool IsSplitPaymentAvailable
        {
            get
            {
                // A null authentication delegate is treated as signed out.
                var isUserAuthenticated = IsAuthenticated?.Invoke() ?? false;
                var invoice = GetDisplayInvoice();
                if (!isUserAuthenticated || invoice == null)
                {
                    return false;
                }
                // Invoices that already belong to a reservation group are not offered splitting.
                var isSplittableReservation = invoice.ReservationGroup != null;
                return IsSplitReservationEnabled && (!isSplittableReservation);
            }
        }

        public bool IsSplitReservationEnabled
        {
            get
            {
                var invoice = GetDisplayInvoice();
                if (invoice == null)
                {
                    return false;
                }

                // With a positive lead time, the tee time in the facility's offset must fall after
                // now plus the lead time, and the invoice must allow scheduled payment; with a
                // 60-minute lead, a tee time 90 minutes ahead passes and one 30 minutes ahead
                // fails.
                if (SplitPaymentLeadTimeMinutes > 0)
                {
                    // The decimal offset is cast to int, so a 5.5-hour offset becomes 5 hours.
                    var timeOffset = (int) (Facility?.TimeZoneOffset ?? decimal.Zero);
                    var teeTimeDateTime = new DateTimeOffset(invoice.Time, TimeSpan.FromHours(timeOffset));
                    var teeTimeAfterLeadTimeThreshold = DateTimeOffset.Now.AddMinutes(SplitPaymentLeadTimeMinutes);
                    return invoice.IsScheduledPaymentEnabled && teeTimeDateTime > teeTimeAfterLeadTimeThreshold;
                }

                // With no lead time configured, the invoice's own split flag decides.
                return invoice.IsSplitReservationEnabled;
            }
        }

        public bool IsPurchasingVip { get; set; }
        public bool IsGuestPurchasingVip { get; set; }

        public bool IsPurchaseVipVisible
        {
            get
            {
                // Checks run in order and any failing one hides the offer; a non-null
                // ProductResult, meaning a product was already bought, also hides it.
                if (!IsVipEnabled)
                    return false;

                var invoice = GetDisplayInvoice();
                if (invoice == null)
                    return false;
                if (!VipProduct.IsEligibleUser)
                    return false;
                if (!VipProduct.IsCurrencyCodeConforming(invoice.CurrencyCode))
                    return false;
                // Any loyalty discount on the invoice hides the VIP purchase.
                if (invoice.DiscountsApplied?.Where(d => d.IsLoyaltyDiscount()).Count() > 0)
                    return false;
                if (CheckoutUiUtil.IsGolfRangeTopGolf(GolfRange))
                    return false;
                if (!VipProduct.IsVipProductAvailable)
                    return false;
                if (ProductResult != null)
                    return false;

                return true;
            }
        }

        public EstimatedSavings EstimatedSavings { get; set; }

        /// <summary>
        /// Whether the buyer's loyalty points go towards this tee time; ToggleLoyaltyPoints flips it.
        /// </summary>
        public bool LoyaltyPointsApplied { get; private set; }

        public void ToggleLoyaltyPoints() => LoyaltyPointsApplied = !LoyaltyPointsApplied;

        public bool IsTeeTimeProtectionAdded { get; set; }
        public string TakeVipAddMessage()
        {
            var message = string.Empty;
            // One-shot like TakeRestrictedRateMessage: the success text is returned once, then an
            // empty string.
            if (ShowVipAddSuccess)
            {
                ShowVipAddSuccess = false;
                message = TeeTimeCheckoutFlowResource.VipPurchaseAdded;
            }
            return message;
        }

        public bool IsVoxVisible { get; set; }

        public Func<bool> IsAuthenticated { get; set; }
        public AuthenticateSelection AuthenticateSelection { get; set; }
        public string GuestEmailAddress { get; set; }

        public string GuestPhoneNumber { get; set; }

        public bool IsStartedAsGuest { get; private set; }

        public bool UpdateAuthenticateState(bool isAuthenticated)
        {
            // True only when the user chose guest checkout and is now signed in; guest contact
            // details and the payment choice are then reset, so guest entries are not carried into
            // the signed-in flow, and IsStartedAsGuest records the switch.
            var res = AuthenticateSelection == AuthenticateSelection.Guest & isAuthenticated;
            if (res)
            {
                IsStartedAsGuest = true;
                AuthenticateSelection = AuthenticateSelection.Authenticate;
                GuestEmailAddress = string.Empty;
                GuestPhoneNumber = string.Empty;
                Payment.SelectedPaymentOptionId = default(int);
                Payment.PaymentType = CheckoutPaymentType.None;
            }
            return res;
        }

        public ReservationMetadata VoxReservationMetadata { get; set; }
        public OrderCheckoutConfirmation Confirmation { get; set; }
        public ReservationConfirmation TeeTimeResult { get; set; }
        public PurchaseDetail ProductResult { get; set; }
        public TeeTimeOrderItemResult TeeTimeFailResult { get; set; }
        public bool IsCharityAutoApplied { get; set; }
        public OrderCheckoutConfirmation GuestConfirmation { get; set; }
        public ReservationConfirmation GuestTeeTimeResult { get; set; }
        public PurchaseDetail GuestProductResult { get; set; }
        public TeeTimeOrderItemResult GuestTeeTimeFailResult { get; set; }
        public OrderCheckoutConfirmation AlternateConfirmation { get; set; }
        public ReservationConfirmation AlternateTeeTimeResult { get; set; }
        public PurchaseDetail AlternateProductResult { get; set; }
        public TeeTimeOrderItemResult AlternateTeeTimeFailResult { get; set; }
        public IEnumerable<GolfPartner> GolfPartners { get; set; }
        public PartnerConfirmationData[] PartnersCheckoutData { get; set; }
        public IEnumerable<CartProduct> CartProducts { get; set; }
        public string FeaturedProductsOrderNumber { get; set; }
        public FeaturedProductsOrder FeaturedProductsOrder { get; set; }
        public ErrorMessageCode FeaturedProductsFailResult { get; set; }
        public TeeTimeInvoice AlternateTeeTimeInvoice { get; set; }
        public UserProfile UserProfile { get; set; }
        public decimal AdjustedDueOnline { get; set; }

        public bool IsPurchaseSuccessful()
        {
            // && binds tighter than ||, so success means a tee-time result exists, or a product
            // result exists with no tee-time failure; e.g. a bought VIP product with no tee-time
            // result and no failure returns true.
            return TeeTimeResult != null || ProductResult != null && TeeTimeFailResult == null;
        }
    }
}
