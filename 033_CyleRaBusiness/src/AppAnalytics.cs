/*
 * Gathers the app's analytics reporting behind static methods. Event names, parameter keys and
 * screen titles are kept as constants. Helpers build LogAnalyticsEvent instances through its
 * Builder, add tee time, membership or facility items, and pass the result to the
 * IAnalyticsService found through Locator. Checkout methods read the shared TeeTimeCheckoutData
 * from TeeTimeDetailManager when they are called, so their data is only useful while a checkout is
 * loaded. Some flows also call the Firestore reporter, the Valnolor service, or HTTP tracking
 * posts that run in the background without being awaited. Most public methods swallow exceptions,
 * and the SmartPlay check-in steps share static fields that are set at Impression and read at
 * CheckedIn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.Events;
using CyleRa.Business.Firestore;
using CyleRa.Business.Membership;
using CyleRa.Business.Services.Membership;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.VIP;
using MembershipPopUpAction = CyleRa.Business.Services.Membership.MembershipPopUpAction;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Resources;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Util.DeepLinks;
using Cylera.Mobile.Services.Common.Advertising.ViewModels;

namespace CyleRa.Business
{
    public static class AppAnalytics
    {
        #region Standard Events

        /// <summary>
        /// Event names passed to LogAnalyticsEvent.Builder. The AddToCart, RemoveFromCart,
        /// BeginCheckout, Purchase, SelectItem and ViewItem names carry the item lists that
        /// AddTeetimeItem, AddMembershipItem and AddFacilityItem build.
        /// </summary>
        public const string JoinGroupEvent = "join_group";
        public const string LoginEvent = "login";
        public const string PresentOfferEvent = "present_offer";
        public const string SearchEvent = "search";
        public const string SelectContentEvent = "select_content";
        public const string ShareEvent = "share";
        public const string SignUpEvent = "sign_up";
        public const string SpendVirtualCurrencyEvent = "spend_virtual_currency";
        public const string TutorialBeginEvent = "tutorial_begin";
        public const string TutorialCompleteEvent = "tutorial_complete";

        // Ecommerce Events
        public const string AddPaymentInfoEvent = "add_payment_info";
        public const string AddShippingInfoEvent = "add_shipping_info";
        public const string AddToCartEvent = "add_to_cart";
        public const string AddToWishlistEvent = "add_to_wishlist";
        public const string BeginCheckoutEvent = "begin_checkout";
        public const string GenerateLeadEvent = "generate_lead";
        public const string PurchaseEvent = "purchase";
        public const string RefundEvent = "refund";
        public const string RemoveFromCartEvent = "remove_from_cart";
        public const string SelectItemEvent = "select_item";
        public const string SelectPromotionEvent = "select_promotion";
        public const string ViewCartEvent = "view_cart";
        public const string ViewItemEvent = "view_item";
        public const string ViewItemListEvent = "view_item_list";
        public const string ViewPromotionEvent = "view_promotion";

        #endregion

        #region Customized Events

        /// <summary>
        /// Names for the app's own events. Each one is started through LogActionCustomEvent, so it
        /// always carries an "action" parameter that tells its sub-steps apart, such as impression,
        /// tap or sent.
        /// </summary>
        public const string FriendRequestCustomEvent = "friend_request";
        public const string SplitPaymentCustomEvent = "split_payment";
        public const string InvitePlayCustomEvent = "invite_play";
        public const string PmpCustomEvent = "pmp";
        public const string ExploreCustomEvent = "explore";
        public const string SponsorCustomEvent = "sponsor";
        public const string SmartPlayCustomEvent = "smart_play";
        public const string SmartCharityCustomEvent = "charity";
        public const string FilteredSearchCustomEvent = "filtered_search";
        public const string SuggestedSearchCustomEvent = "suggested_search";
        public const string LanreDorInterstitialCustomEvent = "lanredor_interstitial";
        public const string ReservationErrorCustomEvent = "reservation_error";
        public const string EligiblePromoCodesCustomEvent = "eligible_promo_codes";
        public const string StartUpAdCustomEvent = "startup_ad";
        #endregion

        #region Parameters

        /// <summary>
        /// Parameter keys for Builder.Put. The keys after VirtualCurrencyNameParameter are used
        /// only by the custom events in this class. ItemListIdParameter and ItemListNameParameter
        /// label the list a selected search item came from.
        /// </summary>
        public const string AcceptTimeParameter = "accept_time";
        public const string AchievementIdParameter = "achievement_id";
        public const string AdEventIdParameter = "ad_event_id";
        public const string AdUnitIdParameter = "ad_unit_id";
        public const string AffiliationParameter = "affiliation";
        public const string CampaignParameter = "campaign";
        public const string CancellationReasonParameter = "cancellation_reason";
        public const string CharacterParameter = "character";
        public const string ContentTypeParameter = "content_type";
        public const string CouponParameter = "coupon";
        public const string CreativeNameParameter = "creative_name";
        public const string CreativeSlotParameter = "creative_slot";
        public const string CurrencyParameter = "currency";
        public const string DeferredAnalyticsCollectionParameter = "deferred_analytics_collection";
        public const string DestinationParameter = "destination";
        public const string EndDateParameter = "end_date";
        public const string EngagementTimeMsecParameter = "engagement_time_msec";
        public const string ExposureTimeParameter = "exposure_time";
        public const string FatalParameter = "fatal";
        public const string FirebasePreviousClassParameter = "firebase_previous_class";
        public const string FirebasePreviousIdParameter = "firebase_previous_id";
        public const string FirebasePreviousScreenParameter = "firebase_previous_screen";
        public const string FirebaseScreenParameter = "firebase_screen";
        public const string FirebaseScreenClassParameter = "firebase_screen_class";
        public const string FirebaseScreenIdParameter = "firebase_screen_id";
        public const string FlightNumberParameter = "flight_number";
        public const string FreeTrialParameter = "free_trial";
        public const string GroupIdParameter = "group_id";
        public const string IntroductoryPriceParameter = "introductory_price";
        public const string ItemCategoryParameter = "item_category";
        public const string ItemIdParameter = "item_id";
        public const string ItemListIdParameter = "item_list_id";
        public const string ItemListNameParameter = "item_list_name";

        public const string ItemLocationIdParameter = "item_location_id";
        public const string ItemNameParameter = "item_name";
        public const string ItemsParameter = "items";
        public const string ItemVariantParameter = "item_variant";
        public const string LabelParameter = "label";
        public const string LevelParameter = "level";
        public const string LinkIdParameter = "link_id";
        public const string LocationParameter = "location";
        public const string LocationIdParameter = "location_id";
        public const string MediumParameter = "medium";
        public const string MessageChannelParameter = "message_channel";
        public const string MessageDeviceTimeParameter = "message_device_time";
        public const string MessageIdParameter = "message_id";
        public const string MessageNameParameter = "message_name";
        public const string MessageTimeParameter = "message_time";
        public const string MessageTypeParameter = "message_type";
        public const string MethodParameter = "method";
        public const string NumberOfNightsParameter = "number_of_nights";
        public const string NumberOfPassengersParameter = "number_of_passengers";
        public const string NumberOfRoomsParameter = "number_of_rooms";
        public const string OriginParameter = "origin";
        public const string PaymentTypeParameter = "payment_type";
        public const string PreviousAppVersionParameter = "previous_app_version";
        public const string PreviousFirstOpenCountParameter = "previous_first_open_count";
        public const string PreviousGmpAppIdParameter = "previous_gmp_app_id";
        public const string PreviousOsVersionParameter = "previous_os_version";
        public const string PriceParameter = "price";
        public const string ProductIdParameter = "product_id";
        public const string PromotionIdParameter = "promotion_id";
        public const string PromotionNameParameter = "promotion_name";
        public const string QuantityParameter = "quantity";
        public const string RenewalCountParameter = "renewal_count";
        public const string ResetAnalyticsCauseParameter = "reset_analytics_cause";
        public const string RewardTypeParameter = "reward_type";
        public const string RewardValueParameter = "reward_value";
        public const string ScoreParameter = "score";
        public const string SearchTermParameter = "search_term";
        public const string ShippingParameter = "shipping";
        public const string ShippingTierParameter = "shipping_tier";
        public const string SourceParameter = "source";
        public const string StartDateParameter = "start_date";
        public const string SubscriptionParameter = "subscription";
        public const string SystemAppParameter = "system_app";
        public const string SystemAppUpdateParameter = "system_app_update";
        public const string TaxParameter = "tax";
        public const string TimestampParameter = "timestamp";
        public const string TopicParameter = "topic";
        public const string TransactionIdParameter = "transaction_id";
        public const string TravelClassParameter = "travel_class";
        public const string UpdatedWithAnalyticsParameter = "updated_with_analytics";
        public const string ValueParameter = "value";
        public const string VirtualCurrencyNameParameter = "virtual_currency_name";
        public const string ActionCustomParameter = "action";
        public const string FacilityCustomParameter = "facility";
        public const string FacilityIdCustomParameter = "facility_id";
        public const string TileCustomParameter = "tile";
        public const string SentCustomParameter = "sent";
        public const string AcceptedCustomParameter = "accepted";
        public const string ImpressionCustomParameter = "impression";
        public const string TapCustomParameter = "tap";
        public const string QuantityTotalCustomParameter = "quantity_total";
        public const string QuantityEmailsCustomParameter = "quantity_emails";
        public const string QuantityProfilesCustomParameter = "quantity_profiles";
        public const string TypeCustomParameter = "type";
        public const string DeliveryTypeCustomParameter = "delivery_type";
        public const string PlayerCountCustomParameter = "player_count";
        public const string CharityNameCustomParameter = "charity_name";
        public const string DonationCustomParameter = "donation";
        public const string DonationOptOutCustomParameter = "donation_optout";
        public const string CharityIdCustomParameter = "charity_id";
        public const string CharityEmployerIdCustomParameter = "employer_id";
        public const string CharityDonationTypeCustomParameter = "donation_type";
        public const string CharityDonationValueCustomParameter = "donation_value";
        public const string ValueOrderParameter = "order_value";
        public const string FilteredSearchLocationParameter = "filter_search_location";
        public const string AppliedFilterParameter = "applied_filter";
        public const string SearchTypeParameter = "search_type";
        public const string MembershipParameter = "membership";
        public const string TeeTimeTypeParameter = "tee_time_type";
        public const string RemindMeLaterParameter = "remind_me_later";
        public const string CloseWindowParameter = "close_window";
        public const string AddToCheckoutParameter = "add_to_checkout";
        public const string ErrorCodeMessageParameter = "error_code_message";
        public const string CheckInParameter = "checkin";
        public const string PmpPurchaseParameter = "pmp_purchase";
        public const string PreDiscountDueOnlineParameter = "pre_discount_due_online";
        public const string RedeemParameter = "redeem";
        public const string PromoCodesAppliedParameter = "promo_codes_applied";
        #endregion

        #region Screen Names

        /// <summary>
        /// Screen titles for ReportScreen. Titles that contain {0} or {1} are templates that the
        /// Report…Screen methods fill with string.Format. They are never sent as they stand.
        /// </summary>
        public const string Home = "Home";
        public const string Favorites = "Favorites";
        public const string Activity = "Activity";
        public const string Orders = "SmartPlay - {0}";
        public const string DateSelectionHome = "Calendar - home";
        public const string DateSelectionSearch = "Calendar - search"; 
        public const string TypeAhead = "Type Ahead";
        public const string SearchResults = "Search Results";
        public const string MapView = "Search Results - Map";
        public const string FacilityView = "Facility - {0} - {1}";
        public const string FacilityDetailsView = "Facility details - {0} - {1}";
        public const string TeeTimeDetails = "Tee Time Details";
        public const string Checkout = "Checkout";
        public const string Login = "Log In";
        public const string CreateAccountSteps = "Create Account - {0}"; 
        public const string ReservationHistory = "Reservation History";
        public const string ReservationDetails = "Reservation Details"; 
        public const string ProfileOwner = "My Profile"; 
        public const string EditProfile = "Edit Profile"; 
        public const string ProfileViewer = "Your Profile"; 
        public const string FriendSearch = "Find Friends"; 
        public const string OwnerFriendList = "My Friends List"; 
        public const string FriendList = "Your Friends List"; 
        public const string AllFilters = "Filter";
        public const string IndividualFilter = "Quick Filter - {0}"; 
        public const string Confirmation = "Confirmation";
        public const string StandAlone = "Membership Checkout - {0}"; 
        public const string MembershipLandingpage = "Membership Landing - {0}"; 
        public const string MembershipInterstitial = "Membership Interstitial - {0}"; 
        public const string AboutUs = "About";
        public const string OrderHistory = "SmartPlay History";
        public const string Settings = "Settings"; 
        public const string PrivacySettings = "Privacy Settings";
        public const string ManagePaymentsCheckout = "Manage Payment - checkout";
        public const string ManagePaymentsAccount = "Manage Payment - account"; 
        public const string ManagePaymentsMembership = "Manage Payment - membership";
        public const string ManagePaymentsSmartPlay = "Manage Payment - smart play";
        public const string Rewards = "Rewards & Credits";
        public const string Inbox = "Inbox";
        public const string OnlineStore = "Online Store";
        public const string WebUrlScreen = "Web Url";
        #endregion

        /// <summary>
        /// Resolved through Locator on each access, because nothing is cached in this class. A
        /// failure to resolve it is caught by ReportEvent's catch.
        /// </summary>
        public static IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        /// <summary>
        /// Used only by the tee time details and manage-payment screen reports, which send a view
        /// to this service before the standard screen report.
        /// </summary>
        public static IValnolorService ValnolorAnalyticsService => Locator.Get<IValnolorService>();

        /// <summary>
        /// Every other reporting method ends here. The empty catch discards any exception,
        /// including one from resolving the service, so an analytics failure never reaches UI or
        /// checkout code.
        /// </summary>
        public static void ReportEvent(AnalyticsEvent analyticsEvent)
        {
            try
            {
                AnalyticsService.ReportEvent(analyticsEvent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps a plain name and its parameters in a LogAnalyticsEvent. It has no builder and no
        /// items, so it suits events without item lists.
        /// </summary>
        public static void LogEvent(string name, params LogAnalyticsEvent.Parameter[] parameters)
        {
            ReportEvent(new LogAnalyticsEvent(name, parameters));
        }

        /// <summary>
        /// The start-up ad's dismissal: how long it showed, whether it was skipped or never loaded,
        /// and its creative.
        /// </summary>
        public static void LogStartUpAdEvent(TimeSpan adDuration, bool skipped, bool adLoadedSuccessfully, IAdEvent adEvent)
        {
            try
            {
                // The exposure time is cast to long, which truncates it to whole milliseconds (2.5
                // s gives "2500"). The booleans are lowercased to "true" or "false". The creative
                // name is null when adEvent is null.
                var builder = new LogAnalyticsEvent.Builder(StartUpAdCustomEvent)
                    .Put(ExposureTimeParameter, $"{(long)adDuration.TotalMilliseconds}")
                    .Put("skipped", $"{skipped}".ToLower())
                    .Put("ad_loaded", $"{adLoadedSuccessfully}".ToLower())
                    .Put(CreativeNameParameter, adEvent?.Image);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both arguments may be null. ScreenAnalyticsEvent receives them as given, and every
        /// Report…Screen method below passes only a name.
        /// </summary>
        public static void ReportScreen(string screenName = null, string screenClass = null)
        {
            ReportEvent(new ScreenAnalyticsEvent(screenName, screenClass));
        }

        /// <summary>
        /// The search filter state. LogSearchResultItemEvent and LogFilteredSearchEvent read it at
        /// the moment they log, not when the search ran.
        /// </summary>
        private static ITeetimesFiltersProvider FilterProvider => Locator.Get<ITeetimesFiltersProvider>();

        private static INorsaNexGeneralProvider NorsaNexGeneralProvider => Locator.Get<INorsaNexGeneralProvider>();

        private static IFirestoreEventReporter FirestoreEventReporter => Locator.Get<IFirestoreEventReporter>();

        private static TeeTimeDetailManager TeeTimeDetailManager => Locator.Get<TeeTimeDetailManager>();

        /// <summary>
        /// The checkout state shared by all checkout, purchase, charity and interstitial methods.
        /// It is null when no TeeTimeDetailManager is found. Most callers dereference it directly
        /// and rely on their catch to drop the event in that case.
        /// </summary>
        private static TeeTimeCheckoutData CheckoutData => TeeTimeDetailManager?.CheckoutData;

        public static void LogSearchResultItemEvent(ItemSummaryResult summary)
        {
            try
            {
                var location = FilterProvider.Location;
                // The current-location entry is labelled "Near Me". Any other location uses its
                // own name.
                var listId = location is UserCurrentLocation ? "Near Me" : location?.Name;
                // Unlike the line above, this does not null-check location. A null location throws
                // here and the catch drops the event. A null Description becomes "Default".
                var listName = location.Description ?? "Default";
                var itemId = summary.Id;
                var itemName = summary.CourseName;

                var builder = new LogAnalyticsEvent.Builder(AppAnalytics.SelectItemEvent)
                    .Put(AppAnalytics.ItemListIdParameter, listId)
                    .Put(AppAnalytics.ItemListNameParameter, listName);

                AddFacilityItem(builder, itemId, itemName);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogFacilityTeeTimeViewEvent(IList<ItemTeetimeResult> items, string courseName)
        {
            try
            {
                // Aggregate keeps the left element only when its PriceValue is strictly higher, so
                // the result is the highest-priced item in the list. An empty list makes Aggregate
                // throw, and no view_item event is sent.
                var cheapestItem = items.Aggregate((a, b) => a.PriceValue > b.PriceValue ? a : b);
                // Flattens the rates of every item that has at least one and keeps the
                // highest-priced rate. If no item has rates, Aggregate runs on an empty sequence
                // and throws, which also drops the event.
                var mostExpensiveItem = items.Where(x => x.Rates?.Count > 0).SelectMany(x => x.Rates).Aggregate((a, b) => a.PriceValue > b.PriceValue ? a : b);

                // The rate wins only when both prices are non-null and the rate's price is
                // strictly higher. For example, an item at 50 and a rate at 80 pick the rate.
                // Equal prices or any null price keep the item.
                var teetimeItem = cheapestItem?.PriceValue < mostExpensiveItem?.PriceValue && cheapestItem?.PriceValue != null && mostExpensiveItem?.PriceValue != null
                    ? mostExpensiveItem
                    : cheapestItem;

                var itemValue = teetimeItem.PriceValue;
                var currency = teetimeItem.CurrencyCode;
                // The facility id of whichever entry won becomes the item id, paired with the
                // caller's course name in AddFacilityItem.
                var itemId = teetimeItem.FacilityId.ToString();

                var builder = new LogAnalyticsEvent.Builder(AppAnalytics.ViewItemEvent)
                    .Put(AppAnalytics.CurrencyParameter, currency)
                    .Put(AppAnalytics.ValueParameter, itemValue);

                AddFacilityItem(builder, itemId, courseName);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports add_to_cart or remove_from_cart for the whole tee time invoice. The event value
        /// is the invoice's total due, and AddTeetimeItem adds the single tee time item.
        /// </summary>
        public static void LogCheckoutAddOrRemoveCartTeetimeEvent(bool adding)
        {
            try
            {
                var invoice = CheckoutData.TeeTimeInvoice;
                var itemValue = invoice.TotalDue.Summary.Total;
                var currency = invoice.CurrencyCode;

                var builder = new LogAnalyticsEvent.Builder(adding ? AddToCartEvent : RemoveFromCartEvent)
                    .Put(CurrencyParameter, currency)
                    .Put(ValueParameter, itemValue);

                AddTeetimeItem(builder);

                ReportEvent(builder.Build());

                // Only an add posts the background checkout tracking request. A removal sends the
                // analytics event alone.
                if (adding)
                {
                    LogNorsaNexTracking(invoice?.FacilityID.ToString(), invoice?.TeeTimeRateID.ToString(), CheckoutData?.GuestEmailAddress);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports an add or removal of the VIP membership offered during checkout. The screen
        /// argument becomes the item's location id through AddMembershipItem.
        /// </summary>
        public static void LogCheckoutAddOrRemoveCartMembershipEvent(bool adding, MembershipInfoScreen screen)
        {
            try
            {
                var invoice = CheckoutData.TeeTimeInvoice;                
                var membershipItem = GetMembershipInfo(screen);
                var itemValue = membershipItem.PriceValue;
                var currency = invoice.CurrencyCode;
                membershipItem.CurrencyCode = currency;

                var builder = new LogAnalyticsEvent.Builder(adding ? AddToCartEvent : RemoveFromCartEvent)
                        .Put(CurrencyParameter, currency)
                        .Put(ValueParameter, itemValue);

                AddMembershipItem(builder, membershipItem);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The item category put here is always null. The tee time item is always added, and the
        /// membership item only when membershipInfo is non-null, because AddMembershipItem returns
        /// early on null.
        /// </summary>
        public static void LogCheckoutEvent(MembershipInfo membershipInfo = null)
        {
            try
            {
                var invoice = CheckoutData.TeeTimeInvoice;
                var itemValue = invoice.TotalDue.Summary.Total;
                var currency = invoice.CurrencyCode;
                string itemCategory = null;

                var builder = new LogAnalyticsEvent.Builder(BeginCheckoutEvent)
                    .Put(CurrencyParameter, currency)
                    .Put(ValueParameter, itemValue)
                    .Put(ItemCategoryParameter, itemCategory);

                AddTeetimeItem(builder);
                AddMembershipItem(builder, membershipInfo);

                ReportEvent(builder.Build());
                // Sent after the analytics event, as a background task that is not awaited. Its
                // failure is swallowed inside LogTaskSafely.
                LogGnTeetimeDetailsTracking(invoice?.FacilityID.ToString(), invoice?.TeeTimeRateID.ToString(), CheckoutData?.GuestEmailAddress);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses between two paths. A completed tee time reservation, with or without a product
        /// bought alongside it, gives one purchase event. A product alone is reported as a
        /// standalone membership purchase. The charity and invite events follow either path.
        /// </summary>
        public static void LogPurchaseEvent()
        {
            try
            {
                var reservation = CheckoutData?.TeeTimeResult;
                // Unlike the line above, CheckoutData is dereferenced without a null check here.
                // With no checkout loaded this throws, and the catch skips every event in this
                // method.
                var productReservation = CheckoutData.ProductResult;
                var isTimeReservation = reservation != null;
                var isProductReservation = productReservation != null;
                if (isTimeReservation)
                {
                    var distribution = reservation.PaidOnlineDistributionDetail;
                    var invoice = reservation.Invoice;

                    var transactionId = reservation.ReservationID.ToString();
                    var taxes = distribution.CyleRaTaxes;
                    // The value excludes taxes, which go in their own parameter. For example, a
                    // total of 110 with taxes of 10 reports a value of 100 and a tax of 10.
                    var value = distribution.CyleRaTotal - taxes;
                    var currency = invoice.CurrencyCode;
                    var promoCode = invoice.PromoCodeApplied;

                    var builder = new LogAnalyticsEvent.Builder(PurchaseEvent)
                        .Put(TransactionIdParameter, transactionId)
                        .Put(CurrencyParameter, currency)
                        .Put(ValueParameter, value)
                        .Put(TaxParameter, taxes)
                        .Put(CouponParameter, promoCode);

                    AddTeetimeItem(builder, invoice);

                    // A product bought with the tee time adds its membership item to the same
                    // purchase event, not to a separate one. ToMembershipInfo returning null skips
                    // it.
                    if (isProductReservation)
                    {
                        AddMembershipItem(builder, productReservation.Invoice, productReservation.CustomerSubscription);
                    }

                    ReportEvent(builder.Build());
                    // The PMP purchase is passed to the Firestore reporter for every tee time
                    // purchase. Whether its analytics event follows depends on that reporter
                    // calling back.
                    LogPmpPurchaseEvent(CheckoutData?.FacilityId.ToString(), CheckoutData?.Facility?.FacilityName, CheckoutData.PlayerCount);
                    LogGnConfirmationTracking(invoice?.FacilityID.ToString(), invoice?.TeeTimeRateID.ToString(), transactionId, CheckoutData?.GuestEmailAddress);
                }
                else if (isProductReservation)
                {
                    // Reached only when there is no tee time result. A product without an invoice
                    // or subscription gives null, and nothing is reported for it.
                    var membershipItem = ToMembershipInfo(productReservation.Invoice, productReservation.CustomerSubscription);
                    if (membershipItem != null)
                    {
                        LogStandAloneMembershipPurchaseEvent(membershipItem);
                    }
                }

                // Runs on both paths. This helper has no try of its own, so anything it throws
                // lands in this method's catch and also skips the invite event below.
                LogCharitiesAddedToThePurchaseEvent();
                // A set primary reservation id marks this purchase as joining another player's
                // booking. It is logged as an accepted split payment.
                if (CheckoutData.PrimaryReservationId != null)
                {
                    LogInviteAcceptedCustomEvent(true);
                }                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Folds any number of memberships into one purchase event. Values and taxes are summed,
        /// each membership adds its own item, and the currencies are joined into one string. An
        /// empty array still reports a purchase with value 0 and no items.
        /// </summary>
        public static void LogStandAloneMembershipPurchaseEvent(params MembershipInfo[] results)
        {
            try
            {
                var builder = new LogAnalyticsEvent.Builder(PurchaseEvent);
                var ids = new List<string>();
                var value = 0m;
                var taxes = 0m;
                // No coupon is ever collected on this path, so the coupon parameter is always
                // null.
                string coupon = null;
                var currencies = new List<string>();
                foreach (var membershipInfo in results)
                {
                    var productId = membershipInfo.ProductId;
                    var productPriceId = membershipInfo.ProductPriceId;
                    var productTypeId = membershipInfo.ProductTypeId;
                    var membershipId = GetMembershipIdFormated(productTypeId, productId, productPriceId);

                    ids.Add(membershipId);
                    value += membershipInfo.PriceValue;
                    taxes += membershipInfo.TaxValue;
                    currencies.Add(membershipInfo.CurrencyCode);
                    AddMembershipItem(builder, membershipInfo);
                }

                // The formatted ids are joined with commas and followed by the current Unix time
                // in seconds. For example, memberships 3|10|25 and 3|11|26 give "3|10|25,3|11|26-"
                // plus the seconds. Two calls in the same second with the same items give the same
                // id.
                var transactionId = $"{string.Join(",", ids)}-{DateTimeOffset.UtcNow.ToUnixTimeSeconds()}";
                // Currencies are listed one per membership, not deduplicated. Two memberships in
                // USD give "USD | USD".
                var currency = string.Join(" | ", currencies);

                builder.Put(TransactionIdParameter, transactionId)
                    .Put(CurrencyParameter, currency)
                    .Put(ValueParameter, value)
                    .Put(TaxParameter, taxes)
                    .Put(CouponParameter, coupon);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        private static MembershipInfo ToMembershipInfo(ProductInvoice invoice, ProductSubscription subscription)
        {
            // Both parts are needed. Either one missing returns null, which every caller treats as
            // "no membership item".
            if (invoice == null || subscription == null)
            {
                return null;
            }

            // The pricing id comes from the first invoice item only. An invoice with no items
            // makes item null, and the next line throws into the caller's catch.
            var item = invoice.Items.FirstOrDefault();
            // Memberships built from a finished product purchase are always tagged as Sidecart.
            // The price is the original total due before discounts, and the tax is the invoice's
            // additional tax.
            var membershipInfo = new MembershipInfo
            {
                FromScreen = MembershipInfoScreen.Sidecart,
                ProductId = subscription.ProductId,
                ProductPriceId = item.ProductPricingId,
                ProductTypeId = subscription.Product.ProductTypeId,
                PriceValue = invoice.OriginalPrice.TotalDue,
                Description = subscription.Product.ProductName,
                CurrencyCode = invoice.CurrencyCode,
                TaxValue = invoice.AdditionalTax,
            };
            return membershipInfo;
        }

        /// <summary>
        /// Unwraps an order item's purchase detail. A null order item or detail gives null rather
        /// than an exception.
        /// </summary>
        private static MembershipInfo ToMembershipInfo(ProductOrderItemResult productOrderItemResult)
        {
            var detail = productOrderItemResult?.PurchaseDetail;
            if (detail != null)
            {   
                return ToMembershipInfo(detail.Invoice, detail.CustomerSubscription);
            }
            return null;
        }

        /// <summary>
        /// Builds the membership from the VIP product attached to the current checkout. A missing
        /// VipProduct throws into the caller's catch. CurrencyCode and TaxValue are left unset, so
        /// callers must fill in the currency themselves.
        /// </summary>
        private static MembershipInfo GetMembershipInfo(MembershipInfoScreen screen)
        {
            var vipProduct = CheckoutData.VipProduct.Product;
            var productId = vipProduct.ProductId;
            var productPriceId = vipProduct.ProductPriceId;
            var productTypeId = vipProduct.ProductTypeId;
            var itemValue = CheckoutData.VipProduct.VipProductInformationPrice.Price;
            var itemName = CheckoutData.VipProduct.ProductInformation.ProductName;

            var membershipInfo = new MembershipInfo
            {
                FromScreen = screen,
                ProductId = productId,
                ProductPriceId = productPriceId,
                ProductTypeId = productTypeId,
                PriceValue = itemValue,
                Description = itemName,
            };
            return membershipInfo;
        }

        /// <summary>
        /// Adds nothing when the invoice or subscription is missing, because ToMembershipInfo
        /// returns null in that case.
        /// </summary>
        private static void AddMembershipItem(LogAnalyticsEvent.Builder builder, ProductInvoice invoice, ProductSubscription subscription)
        {
            var membershipInfo = ToMembershipInfo(invoice, subscription);
            if (membershipInfo != null)
            {
                AddMembershipItem(builder, membershipInfo);
            }
        }

        private static void AddMembershipItem(LogAnalyticsEvent.Builder builder, ProductOrderItemResult productOrderItemResult)
        {
            if (productOrderItemResult == null) return;

            // ToMembershipInfo can still return null here, for example when the order has no
            // purchase detail. The overload below returns early for that case.
            var membershipInfo = ToMembershipInfo(productOrderItemResult);
            AddMembershipItem(builder, membershipInfo);
        }

        /// <summary>
        /// Every membership item goes through this overload. It is skipped silently on null, so
        /// callers can pass optional memberships straight through.
        /// </summary>
        private static void AddMembershipItem(LogAnalyticsEvent.Builder builder, MembershipInfo membershipInfo)
        {
            if (membershipInfo == null)
            {
                return;
            }

            var productTypeId = membershipInfo.ProductTypeId;
            var productId = membershipInfo.ProductId;
            var productPriceId = membershipInfo.ProductPriceId;
            var itemName = membershipInfo.Description;
            var itemValue = membershipInfo.PriceValue;
            // A price of exactly zero is read as a free trial. This sets the variant to "Free
            // Trial" instead of "Paid Membership".
            var isTrial = itemValue == decimal.Zero;

            var itemId = GetMembershipIdFormated(productTypeId, productId, productPriceId);
            // Item name and pricing id joined with " | ". For example, "Gold" with pricing id 25
            // gives "Gold | 25". This value is put under the item name key.
            var itemVariant = $"{itemName} | {productPriceId}";
            var itemCategory = "Membership";
            var subscriptionName = isTrial ? "Free Trial" : "Paid Membership";
            // Maps the originating screen to a fixed label. The "Interstitital" spelling is what
            // gets sent. Any screen value outside the three cases gives "none".
            var locationId = membershipInfo.FromScreen switch
            {
                MembershipInfoScreen.Interstitital => "Interstitital",
                MembershipInfoScreen.Sidecart => "Sidecart",
                MembershipInfoScreen.StandAlone => "Stand Alone",
                _ => "none"
            };
            // Each membership is reported as a single unit at its full price.
            const int quantity = 1;
            builder.AddItem()
                .Put(ItemIdParameter, itemId)
                .Put(ItemNameParameter, itemVariant)
                .Put(ItemCategoryParameter, itemCategory)
                .Put(ItemVariantParameter, subscriptionName)
                .Put(LocationIdParameter, locationId)
                .Put(PriceParameter, itemValue)
                .Put(QuantityParameter, quantity);
        }

        /// <summary>
        /// Type, product and pricing ids joined with "|". For example, 3, 10 and 25 give "3|10|25".
        /// The same id is used for the item id and the standalone transaction id.
        /// </summary>
        private static string GetMembershipIdFormated(int pTypeId, int pId, int pPriceId) => $"{pTypeId}|{pId}|{pPriceId}";

        /// <summary>
        /// Adds one tee time item. It uses the invoice passed in, or the current checkout invoice
        /// when none is given. Facility id and name always come from CheckoutData, so a checkout
        /// must be loaded.
        /// </summary>
        private static void AddTeetimeItem(LogAnalyticsEvent.Builder builder, TeeTimeInvoice timeInvoice = null)
        {
            var facilityId = CheckoutData.FacilityId.ToString();
            var courseName = CheckoutData.Facility.FacilityName;
            var itemName  = GetFacilityNameFormatted(courseName, facilityId);

            var invoice = timeInvoice ?? CheckoutData.TeeTimeInvoice;
            var itemCategory = Type();
            // Anything still owed at the course marks the booking "Due at Course". A zero or
            // negative amount due there marks it "Prepaid".
            var itemVariant = invoice.DueAtCourse.Summary.Total > decimal.Zero ? "Due at Course" : "Prepaid";
            var quantity = invoice.PlayerCount;
            var itemValue = invoice?.TotalDue.GreensFeeItem.Original ?? decimal.Zero;
            // The item price is per player, found by dividing the original greens fee by the
            // player count. For example, 120 for 4 players gives 30 each, with a quantity of 4. A
            // count of 0 or 1 keeps the full fee.
            itemValue = quantity > 1 ? itemValue / quantity : itemValue;

            builder.AddItem()
                .Put(ItemIdParameter, facilityId)
                .Put(ItemNameParameter, itemName)
                .Put(ItemCategoryParameter, itemCategory)
                .Put(ItemVariantParameter, itemVariant)
                .Put(PriceParameter, itemValue)
                .Put(QuantityParameter, quantity);

            // Local function that reads the invoice chosen above. PNAS is checked before the hot
            // deal flag, so a PNAS hot deal is reported as "PNAS". The hot deal label goes through
            // ToLocalBrand.
            string Type()
            {
                if (CheckoutData.IsPnas)
                    return "PNAS";
                else if (invoice.IsHotDeal)
                    return "Hot Deal".ToLocalBrand();
                else
                    return "Course";
            }
        }        

        /// <summary>
        /// Adds a facility item with only an id and a name, and no price or quantity. It is used
        /// for search result selections and facility views.
        /// </summary>
        private static void AddFacilityItem(LogAnalyticsEvent.Builder builder, string facilityId, string courseName)
        {
            var itemName = GetFacilityNameFormatted(courseName, facilityId);
            builder.AddItem()
                .Put(ItemIdParameter, facilityId)
                .Put(ItemNameParameter, itemName);
        }

        /// <summary>
        /// Course name, then facility id. For example, "Oak Hills" and "12" give "Oak Hills | 12".
        /// This format is shared by the PMP, SmartPlay and facility item events.
        /// </summary>
        private static string GetFacilityNameFormatted(string courseName, string facilityId) => $"{courseName} | {facilityId}";

        public static void LogFriendRequestSentCustomEvent()
        {
            try
            {
                var builder = LogActionCustomEvent(FriendRequestCustomEvent, SentCustomParameter);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogFriendRequestAcceptedCustomEvent()
        {
            try
            {
                var builder = LogActionCustomEvent(FriendRequestCustomEvent, AcceptedCustomParameter);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogInviteSentCustomEvent(bool isSplitPayment, int countEmails, int countProfiles)
        {
            try
            {
                // Split payments and plain play invitations share the same actions but report
                // under different event names.
                var customEvent = isSplitPayment
                    ? SplitPaymentCustomEvent
                    : InvitePlayCustomEvent;
                // The total is the sum of both counts. For example, 2 emails and 3 profiles report
                // 5, 2 and 3.
                var builder = LogActionCustomEvent(customEvent, SentCustomParameter)
                    .Put(QuantityTotalCustomParameter, countEmails + countProfiles)
                    .Put(QuantityEmailsCustomParameter, countEmails)
                    .Put(QuantityProfilesCustomParameter, countProfiles);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogInviteAcceptedCustomEvent(bool isSplitPayment)
        {
            try
            {
                var customEvent = isSplitPayment
                    ? SplitPaymentCustomEvent
                    : InvitePlayCustomEvent;
                var builder = LogActionCustomEvent(customEvent, AcceptedCustomParameter);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogPmpImpressionsCustomEvent(List<ItemResult> items)
        {
            try
            {
                // Only the first result counts. An impression is logged only when it is a featured
                // facility summary. Other or empty lists log nothing.
                if (items?.FirstOrDefault() is ItemSummaryResult teetime && teetime.IsFeatured)
                {
                    var facilityId = teetime.Id;
                    var courseName = teetime.CourseName;
                    var facility = GetFacilityNameFormatted(courseName, facilityId);
                    
                    var builder = LogActionCustomEvent(PmpCustomEvent, ImpressionCustomParameter);
                    builder.Put(FacilityCustomParameter, facility);
                    ReportEvent(builder.Build());

                    // The impression also goes to Firestore with the raw facility id and course
                    // name, not the formatted pair.
                    FirestoreEventReporter.ReportPmpImpressionEvent(facilityId, courseName);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void LogPmpClicksCustomEvent(string facilityId, string courseName, bool isFeatured, string firstId)
        {
            try
            {
                // A tap counts as a PMP click only when the tapped facility is the first result
                // and that result is featured.
                if (firstId == facilityId && isFeatured)
                {
                    var facility = GetFacilityNameFormatted(courseName, facilityId);
                    var builder = LogActionCustomEvent(PmpCustomEvent, TapCustomParameter);
                    builder.Put(FacilityCustomParameter, facility);
                    ReportEvent(builder.Build());

                    FirestoreEventReporter.ReportPmpClickEvent(facilityId, courseName);
                }
            }
            catch
            {
            }
        }

        public static void LogPmpPurchaseEvent(string facilityId, string courseName, int playerCount)
        {
            try
            {
                // The analytics event is built inside a callback given to the Firestore reporter.
                // Whether and when it is sent depends on that reporter calling back. The player
                // count is sent as a string.
                FirestoreEventReporter.ReportPmpPurchaseEvent(facilityId, courseName, playerCount, () =>
                {
                    var facility = GetFacilityNameFormatted(courseName, facilityId);
                    var builder = LogActionCustomEvent(PmpCustomEvent, PmpPurchaseParameter);
                    builder.Put(FacilityCustomParameter, facility);
                    builder.Put(PlayerCountCustomParameter, playerCount.ToString());
                    ReportEvent(builder.Build());
                });
            }
            catch
            {
            }
        }

        public static void LogExploreTilesTapsCustomEvent(string tileName, string id)
        {
            try
            {
                var builder = LogActionCustomEvent(ExploreCustomEvent, TapCustomParameter);
                builder.Put(TileCustomParameter, tileName);
                // A blank id is replaced with a fixed placeholder so the parameter is never empty.
                // Sponsor and quick-link tiles use their own placeholders below.
                builder.Put(ItemIdParameter, string.IsNullOrWhiteSpace(id) ? "unknown_id" : id);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogSponsorTilesTapsCustomEvent(string tileName, string id)
        {
            try
            {
                var builder = LogActionCustomEvent(SponsorCustomEvent, TapCustomParameter);
                builder.Put(TileCustomParameter, tileName);
                builder.Put(ItemIdParameter, string.IsNullOrWhiteSpace(id) ? "unknown_sponsor_id" : id);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogSponsorTilesImpressionsCustomEvent(string tileName, string id)
        {
            try
            {
                var builder = LogActionCustomEvent(SponsorCustomEvent, ImpressionCustomParameter);
                builder.Put(TileCustomParameter, tileName);
                builder.Put(ItemIdParameter, string.IsNullOrWhiteSpace(id) ? "unknown_sponsor_id" : id);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogQuickLinkTilesImpressionsCustomEvent(string tileName, string id)
        {
            try
            {
                // Quick-link impressions are reported under the explore event name, not a separate
                // event.
                var builder = LogActionCustomEvent(ExploreCustomEvent, ImpressionCustomParameter);
                builder.Put(TileCustomParameter, tileName);
                builder.Put(ItemIdParameter, string.IsNullOrWhiteSpace(id) ? "unknown_tile_id" : id);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starting point for every custom event in this class. It creates the builder and puts the
        /// action parameter. Some callers later put the action key again.
        /// </summary>
        private static LogAnalyticsEvent.Builder LogActionCustomEvent(string customEvent, string actionName)
        {
            return new LogAnalyticsEvent.Builder(customEvent).Put(AppAnalytics.ActionCustomParameter, actionName);
        }

        public static void LogSmartPlayOpenPushCustomEvent(string facilityId)
        {
            try
            {
                // Null and whitespace ids are both normalised to an empty string before being
                // sent.
                facilityId = string.IsNullOrWhiteSpace(facilityId) ? string.Empty : facilityId;
                const string action = "open_push";
                var builder = LogActionCustomEvent(SmartPlayCustomEvent, action)
                    .Put(FacilityIdCustomParameter, facilityId);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogSmartPlayCheckinCustomEvent(bool isPrepaid
            , string courseName
            , string facilityId
            , int playerCountTotal
            , int playerCountForCheckin)
        {
            try
            {
                var facility = GetFacilityNameFormatted(courseName, facilityId);

                // The player count is sent as "checked-in_of_total". For example, 2 of a 4-player
                // booking gives "2_of_4". Prepaid bookings report "prepaid", others
                // "pay_and_checkin".
                var builder = LogActionCustomEvent(SmartPlayCustomEvent, CheckInParameter)
                    .Put(TypeCustomParameter, isPrepaid ? "prepaid" : "pay_and_checkin")
                    .Put(FacilityCustomParameter, facility)
                    .Put(PlayerCountCustomParameter, $"{playerCountForCheckin}_of_{playerCountTotal}");

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void LogSmartPlayPlaceOrderCustomEvent(bool isPickup
            , string courseName
            , string facilityId
            , decimal orderTotal
            , string currencyCode)
        {
            try
            {
                var facility = GetFacilityNameFormatted(courseName, facilityId);

                // The order total goes under order_value with the caller's currency code. The
                // delivery type is "pickup" or "delivery".
                var builder = LogActionCustomEvent(SmartPlayCustomEvent, "order_placed")
                    .Put(DeliveryTypeCustomParameter, isPickup ? "pickup" : "delivery")
                    .Put(CurrencyParameter, currencyCode)
                    .Put(FacilityCustomParameter, facility)
                    .Put(ValueOrderParameter, orderTotal);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null instead of throwing when building fails, and each caller checks for null.
        /// The employer id is put only when it is non-blank.
        /// </summary>
        private static LogAnalyticsEvent.Builder LogCharityCustomEvent(string charityName, string charityId, string employerIdentificationNumber, string action)
        {
            try
            {
                var builder = LogActionCustomEvent(SmartCharityCustomEvent, action);
                builder.Put(CharityNameCustomParameter, charityName);
                builder.Put(CharityIdCustomParameter, charityId);

                if (!string.IsNullOrWhiteSpace(employerIdentificationNumber))
                {
                    builder.Put(CharityEmployerIdCustomParameter, employerIdentificationNumber);
                }

                return builder;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Logs one impression per non-null donation in the current checkout. No checkout or no
        /// donations logs nothing.
        /// </summary>
        public static void LogCharityImpressionsCustomEvent()
        {
            try
            {
                var charities = CheckoutData?.Donations;

                if (charities?.Count > 0)
                {
                    foreach (var charity in charities)
                    {
                        if (charity != null)
                        {
                            LogCharityImpressionsCustomEvent(charity);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private static void LogCharityImpressionsCustomEvent(CharitableDonation charity)
        {
            try
            {
                var builder = LogCharityCustomEvent(charity.CharityName, charity.CharityId.ToString(), charity.EmployerIdentificationNumber, ImpressionCustomParameter);
                if (builder != null)
                {
                    ReportEvent(builder.Build());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The donation type is "roundup" when isRoudup is true and "custom" otherwise. The amount
        /// and currency come from the caller.
        /// </summary>
        public static void LogCharityDonationCustomEvent(CharitableDonation charity, bool isRoudup, string currencyCode)
        {
            try
            {
                var builder = LogCharityCustomEvent(charity.CharityName, charity.CharityId.ToString(), charity.EmployerIdentificationNumber, DonationCustomParameter);
                if (builder != null)
                {
                    builder.Put(CharityDonationTypeCustomParameter, isRoudup ? "roundup" : "custom");
                    builder.Put(CharityDonationValueCustomParameter, charity.DonationAmount);
                    builder.Put(CurrencyParameter, currencyCode);

                    ReportEvent(builder.Build());
                }
            }
            catch (Exception)
            {
            }
        }

        private static void LogCharityDonationRemoveCustomEvent(ICharityConfig charity)
        {
            try
            {
                // The name falls back from Name to Title to the charity id, so a value is always
                // sent when the charity has an id.
                var charityName = charity?.Name ?? charity?.Title ?? charity?.CharityId;
                var builder = LogCharityCustomEvent(charityName, charity.CharityId.ToString(), null, DonationOptOutCustomParameter);
                if (builder != null)
                {
                    ReportEvent(builder.Build());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs only when a charity was auto-applied to the checkout. Each donation then logs a
        /// donation event in the tee time invoice's currency. With no donations, the last opted-out
        /// charity, if any, is logged as an opt-out.
        /// </summary>
        private static void LogCharitiesAddedToThePurchaseEvent()
        {
            var charityWasAutoApplied = CheckoutData?.IsCharityAutoApplied ?? false;

            if (charityWasAutoApplied)
            {
                var charities = CheckoutData?.Donations;

                if (charities?.Count > 0)
                {
                    foreach (var charity in charities)
                    {
                        if (charity != null)
                        {
                            LogCharityDonationCustomEvent(charity, charity.IsRounded, CheckoutData?.TeeTimeResult?.Invoice?.CurrencyCode);
                        }
                    }
                }
                else if (NorsaNexGeneralProvider?.LastOpedOutCharity != null)
                {
                    LogCharityDonationRemoveCustomEvent(NorsaNexGeneralProvider?.LastOpedOutCharity);
                }
            }
        }

        /// <summary>
        /// Sends one filtered_search event per filter that differs from its default, all from the
        /// same builder. Each event carries the location and one applied_filter value. If no filter
        /// is set, nothing is sent.
        /// </summary>
        public static void LogFilteredSearchEvent(string location)
        {
            try
            {
                // The event name is used as both the event and its action value.
                var builder = LogActionCustomEvent(FilteredSearchCustomEvent, FilteredSearchCustomEvent);
                builder.Put(FilteredSearchLocationParameter, location);

                if (FilterProvider?.Players > 0)
                {
                    ReportAppliedFilterEvent($"Players: {FilterProvider?.Players}", builder);
                }

                // The ?? true means a missing filter provider still takes this branch and reports
                // an empty value. The same pattern applies to HotDealsOnly and PrivateCoursesOnly
                // below.
                if (FilterProvider?.CartIncluded ?? true)
                {
                    ReportAppliedFilterEvent($"CartIncluded: {FilterProvider?.CartIncluded}", builder);
                }

                if (FilterProvider?.HotDealsOnly ?? true)
                {
                    ReportAppliedFilterEvent($"HotDealsOnly: {FilterProvider?.HotDealsOnly}", builder);
                }

                // Price and hour bounds are reported only when they narrow the range. A minimum
                // must be above the range floor. A maximum must be non-zero and below the range
                // ceiling.
                if (FilterProvider?.MinPrice > FilterUtil.PriceRangeMinimum)
                {
                    ReportAppliedFilterEvent($"MinPrice: {FilterProvider.MinPrice}", builder);
                }

                if (FilterProvider?.MaxPrice != 0 && FilterProvider?.MaxPrice < FilterUtil.PriceRangeMaximum)
                {
                    ReportAppliedFilterEvent($"MaxPrice: {FilterProvider?.MaxPrice}", builder);
                }

                if (FilterProvider?.MinHour > FilterUtil.TimeRangeMinimumHour)
                {
                    ReportAppliedFilterEvent($"MinHour: {FilterProvider?.MinHour}", builder);
                }

                if (FilterProvider?.MaxHour != 0 && FilterProvider?.MaxHour < FilterUtil.TimeRangeMaximumHour)
                {
                    ReportAppliedFilterEvent($"MaxHour: {FilterProvider?.MaxHour}", builder);
                }

                if (FilterProvider?.Sorting != 0)
                {
                    ReportAppliedFilterEvent($"SortBy: {FilterProvider?.Sorting}", builder);
                }

                if (FilterProvider?.DistanceInMiles != FilterUtil.DistanceDefault)
                {
                    ReportAppliedFilterEvent($"Distance: {FilterProvider?.DistanceInMiles}", builder);
                }

                if (FilterProvider?.NumberOfHoles != 0)
                {
                    // Any non-zero hole setting other than Holes18 is reported as 9.
                    var holeCount = FilterProvider?.NumberOfHoles == Holes.Holes18 ? 18 : 9;
                    ReportAppliedFilterEvent($"Holes: {holeCount}", builder);
                }

                // Unlike the flags above, media is reported when it is off, or when the provider
                // is missing.
                if (FilterProvider?.MediaOn != true)
                {
                    ReportAppliedFilterEvent($"MediaOn: {FilterProvider?.MediaOn}", builder);
                }

                if (FilterProvider?.PrivateCoursesOnly ?? true)
                {
                    ReportAppliedFilterEvent($"PrivateCoursesOnly: {FilterProvider?.PrivateCoursesOnly}", builder);
                }
            }
            catch
            {
                // Unlike the other methods, this catch writes a line to the console instead of
                // staying silent.
                System.Console.WriteLine("LogFilteredSearchEvent Exception Thrown");
            }
        }

        /// <summary>
        /// Puts the filter value on the builder the caller passes in and reports a build of it. The
        /// same builder is reused across calls in LogFilteredSearchEvent.
        /// </summary>
        public static void ReportAppliedFilterEvent(string filterValue, LogAnalyticsEvent.Builder builder)
        {
            try
            {
                builder.Put(AppliedFilterParameter, filterValue);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void OnSuggestedSearchTap(string searchType)
        {
            try
            {
                var builder = LogActionCustomEvent(SuggestedSearchCustomEvent, TapCustomParameter);
                builder.Put(SearchTypeParameter, searchType);

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void ReportInterstitialEvent(MembershipPopUpAction membershipPopUpAction, string membershipInfo)
        {
            try
            {
                // Every interstitial action first sends an impression event, then a second event
                // for the action taken.
                ReportInterstitialImpression(membershipInfo);
                var builder = LogActionCustomEvent(LanreDorInterstitialCustomEvent, TapCustomParameter);

                // RemindLater and PrimaryAction get their own action values. Any other action,
                // including a close, is reported as close_window.
                switch (membershipPopUpAction)
                {
                    case MembershipPopUpAction.RemindLater:
                        ReportInterstitialEvent(builder, RemindMeLaterParameter, membershipInfo);
                        break;
                    case MembershipPopUpAction.PrimaryAction:
                        ReportInterstitialEvent(builder, AddToCheckoutParameter, membershipInfo);
                        break;
                    default:
                        ReportInterstitialEvent(builder, CloseWindowParameter, membershipInfo);
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private static void ReportInterstitialImpression(string membershipInfo)
        {
            var builder = LogActionCustomEvent(LanreDorInterstitialCustomEvent, TapCustomParameter);

            builder.Put(ActionCustomParameter, ImpressionCustomParameter);
            builder.Put(MembershipParameter, membershipInfo);
            builder.Put(TeeTimeTypeParameter, GetTeeTimeType());

            ReportEvent(builder.Build());
        }

        private static void ReportInterstitialEvent(LogAnalyticsEvent.Builder builder, string popUpAction, string membershipInfo)
        {
            builder.Put(ActionCustomParameter, popUpAction);
            builder.Put(MembershipParameter, membershipInfo);
            builder.Put(TeeTimeTypeParameter, GetTeeTimeType());

            ReportEvent(builder.Build());
        }

        /// <summary>
        /// Shared by the interstitial, error and promo events. The non-short-circuit | evaluates
        /// both sides, so a missing invoice throws even for PNAS bookings. Both PNAS and hot deals
        /// report "Trade".
        /// </summary>
        private static string GetTeeTimeType()
        {
            var isTrade = CheckoutData.IsPnas | CheckoutData.TeeTimeInvoice.IsHotDeal;
            var teeTimeType = isTrade ? "Trade" : "Course";

            return teeTimeType;
        }

        public static void LogPurchaseError(Exception exception)
        {
            try
            {
                // Exceptions of other types leave the code and message empty, giving " | ".
                var messageException = exception as MessageCodeException;
                var builder = LogActionCustomEvent(ReservationErrorCustomEvent, ImpressionCustomParameter);
                builder.Put(ErrorCodeMessageParameter, $"{messageException?.ErrorMessageCode?.Code} | {messageException?.ErrorMessageCode?.Message}");
                // The tee time rate id and the trade or course type are joined with " | ". For
                // example, rate 42 on a hot deal gives "42 | Trade".
                builder.Put(TeeTimeTypeParameter, $"{CheckoutData?.TeeTimeInvoice?.TeeTimeRateID} | {GetTeeTimeType()}");
                builder.Put(FacilityCustomParameter, $"{CheckoutData?.Facility?.FacilityName} | {CheckoutData?.FacilityId}");

                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Steps must arrive in order for one reservation. Impression stores the reservation's
        /// type, location and facility in static fields. CheckedIn reports only if its reservation
        /// matches the stored id. Tapped reports a plain tap.
        /// </summary>
        public static void LogReservationDetailSmartPlayCheckIn(ReservationDetailSmartPlayCheckInStep step, ReservationConfirmationDetail detail = null)
        {
            try
            {
                var builder = LogActionCustomEvent(SmartPlayCustomEvent, CheckInParameter);

                switch (step)
                {
                    case ReservationDetailSmartPlayCheckInStep.Impression:
                        reservationDetailSmartPlayCheckInImpressionReservationId = detail?.ReservationID;
                        // Nothing owed at the course means "prepaid". A positive amount, or a
                        // missing amount because the comparison is then false, means
                        // "pay_and_checkin".
                        reservationDetailSmartPlayCheckInReservationType = detail?.Invoice?.DueAtCourse?.Summary?.Total <= 0 ? "prepaid" : "pay_and_checkin";
                        reservationDetailSmartPlayCheckInLocation = $"ReservationDetails | {detail?.ReservationID}";
                        reservationDetailSmartPlayCheckInFacilityDetails = $"{detail?.Facility?.Name} | {detail?.Facility?.ID}";
                        builder.ReportReservationDetailSmartPlayCheckInAnayltic(ImpressionCustomParameter);
                        break;

                    case ReservationDetailSmartPlayCheckInStep.Tapped:
                        builder.Put(ActionCustomParameter, TapCustomParameter);
                        ReportEvent(builder.Build());
                        break;

                    case ReservationDetailSmartPlayCheckInStep.CheckedIn:
                        // A check-in for a different reservation than the last impression is not
                        // reported. A null detail throws and the catch drops the event.
                        if (reservationDetailSmartPlayCheckInImpressionReservationId.Equals(detail.ReservationID))
                        {
                            builder.ReportReservationDetailSmartPlayCheckInAnayltic(CheckInParameter);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// State shared across calls and kept from the most recent Impression step. A later
        /// impression for another reservation replaces it.
        /// </summary>
        private static long? reservationDetailSmartPlayCheckInImpressionReservationId;
        private static string reservationDetailSmartPlayCheckInReservationType;
        private static string reservationDetailSmartPlayCheckInLocation;
        private static string reservationDetailSmartPlayCheckInFacilityDetails;

        /// <summary>
        /// Extension method that prefixes each detail key with the action. For example, "checkin"
        /// gives checkin_type, checkin_location and checkin_facility, filled from the stored static
        /// fields.
        /// </summary>
        private static void ReportReservationDetailSmartPlayCheckInAnayltic(this LogAnalyticsEvent.Builder builder, string action)
        {
            builder.Put(ActionCustomParameter, action);
            builder.Put(action + "_type", reservationDetailSmartPlayCheckInReservationType);
            builder.Put(action + "_location", reservationDetailSmartPlayCheckInLocation);
            builder.Put(action + "_facility", reservationDetailSmartPlayCheckInFacilityDetails);

            ReportEvent(builder.Build());
        }

        public enum ReservationDetailSmartPlayCheckInStep
        {
            Impression,
            Tapped,
            CheckedIn,
            /// <summary>
            /// Initiated has the same value as Tapped, so passing it follows the Tapped branch.
            /// </summary>
            Initiated = Tapped
        }

        public static void OnEligiblePromoBoxTapped()
        {
            try
            {
                var builder = LogActionCustomEvent(EligiblePromoCodesCustomEvent, TapCustomParameter);
                // Repeats the tap action already put by LogActionCustomEvent.
                builder.Put(ActionCustomParameter, TapCustomParameter);
                
                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void OnEligiblePromoBoxIsVisible()
        {
            try {
                var builder = LogActionCustomEvent(EligiblePromoCodesCustomEvent, ImpressionCustomParameter);
                builder.Put(ActionCustomParameter, ImpressionCustomParameter);
                builder.Put(TeeTimeTypeParameter, GetTeeTimeType());
                // The pre-discount online amount is formatted into a string. A missing value is
                // sent as an empty string.
                builder.Put(PreDiscountDueOnlineParameter, $"{CheckoutData?.TeeTimeInvoice?.PreDiscountPricing?.DueOnline?.Value}");
                
                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        public static void OnEligiblePromoBoxAppliedCodes(int numberOfPromosUsed)
        {
            try
            {
                var builder = LogActionCustomEvent(EligiblePromoCodesCustomEvent, ImpressionCustomParameter);
                // The builder starts with the impression action and this puts the key again with
                // redeem, together with the number of promo codes applied.
                builder.Put(ActionCustomParameter, RedeemParameter);
                builder.Put(PromoCodesAppliedParameter, numberOfPromosUsed);
                
                ReportEvent(builder.Build());
            }
            catch (Exception)
            {
            }
        }

        private static ICyleraTrackingProviderRefit TrackingProvider =>
            Locator.Get<CyleRa.Business.CheckoutFlow.ICyleraTrackingProviderRefit>();

        private static IAuthenticationService AuthenticationService => 
            Locator.Get<IAuthenticationService>();

        /// <summary>
        /// The three tracking helpers start their request in the background and return at once,
        /// without waiting for it or reporting its result.
        /// </summary>
        private static void LogNorsaNexTracking(string facilityId, string teeTimeId, string customerEmail = null) =>
            LogTaskSafely(() => PostCheckoutTrackingAsync(facilityId, teeTimeId, customerEmail));

        private static void LogGnTeetimeDetailsTracking(string facilityId, string teeTimeId, string customerEmail = null) =>
            LogTaskSafely(() => PostTeeTimeDetailsTrackingAsync(facilityId, teeTimeId, customerEmail));

        private static void LogGnConfirmationTracking(string facilityId, string teeTimeId, string confirmationId, string customerEmail = null) =>
            LogTaskSafely(() => PostConfirmationTrackingAsync(facilityId, teeTimeId, confirmationId, customerEmail));

        /// <summary>
        /// Task.Run starts the work without being awaited. Any exception from the delegate is
        /// swallowed inside the task, so it never surfaces as an unobserved task fault. A null
        /// delegate does nothing.
        /// </summary>
        private static void LogTaskSafely(Func<Task> newTask)
        {
            Task.Run(async () =>
            {
                try
                {
                    if (newTask != null)
                    {
                        await newTask();
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        private static async Task PostCheckoutTrackingAsync(string facilityId, string teeTimeId, string customerEmail = null)
        {
            // The signed-in profile's Guid is used as the customer id. A guest, or a profile
            // without a Guid, falls back to the checkout email, which may itself be null.
            var customerId = (await AuthenticationService.GetUserProfileAsync(false))?.Guid ?? customerEmail;
            await TrackingProvider.PostCheckoutTrackingAsync(customerId, facilityId, teeTimeId);
        }

        private static async Task PostTeeTimeDetailsTrackingAsync(string facilityId, string teeTimeId, string customerEmail = null)
        {
            var customerId = (await AuthenticationService.GetUserProfileAsync(false))?.Guid ?? customerEmail;
            await TrackingProvider.PostTeeTimeDetailsTrackingAsync(customerId, facilityId, teeTimeId);
        }

        private static async Task PostConfirmationTrackingAsync(string facilityId, string teeTimeId, string confirmationId, string customerEmail = null)
        {
            var customerId = (await AuthenticationService.GetUserProfileAsync(false))?.Guid ?? customerEmail;
            await TrackingProvider.PostConfirmationTrackingAsync(customerId, facilityId, teeTimeId, confirmationId);
        }

        #region Screen Reporting 
        // Handlers for screen reporting
        public static void ReportHomeScreen() => ReportScreen(Home);
        public static void ReportFavoritesScreen() => ReportScreen(Favorites);
        public static void ReportActivityScreen() => ReportScreen(Activity);
        /// <summary>
        /// Fills the SmartPlay title with a leading-space suffix. Name "Oak" and id "12" give
        /// "SmartPlay -  Oak|12", with two spaces. A blank name or id gives "SmartPlay -  (no
        /// course associated)".
        /// </summary>
        public static void ReportOrdersScreen(string facilityName, string facilityId)
        {
            var orderId = " (no course associated)";
            if (!string.IsNullOrWhiteSpace(facilityId) && !string.IsNullOrWhiteSpace(facilityName))
            {
                orderId = $" {facilityName}|{facilityId}";
            }
            var screenOrderId = string.Format(Orders, orderId);
            ReportScreen(screenOrderId);
        }
        public static void ReportDateSelectionFromHomeScreen() => ReportScreen(DateSelectionHome);
        public static void ReportDateSelectionFromSearchScreen() => ReportScreen(DateSelectionSearch);
        public static void ReportTypeAheadScreen() => ReportScreen(TypeAhead);
        public static void ReportSearchResultsScreen() => ReportScreen(SearchResults);
        public static void ReportMapViewScreen() => ReportScreen(MapView);
        public static void ReportFacilityViewScreen(string facilityName, string facilityId)
        {
            // The name fills {0} and the id fills {1}. For example, "Oak Hills" and "12" give
            // "Facility - Oak Hills - 12".
            var formattedString = string.Format(FacilityView, facilityName, facilityId);
            ReportScreen(formattedString);
        }
        public static void ReportFacilityDetailsViewScreen(string facilityName, string facilityId)
        {
            var formattedString = string.Format(FacilityDetailsView, facilityName, facilityId);
            ReportScreen(formattedString);
        }
        public static void ReportTeeTimeDetailsScreen()
        {
            // The tee time details screen is also sent to Valnolor before the standard screen
            // report.
            ValnolorAnalyticsService.TrackView(AppAnalytics.TeeTimeDetails);
            ReportScreen(AppAnalytics.TeeTimeDetails);
        }
        public static void ReportCheckoutScreen()
        {
            ReportScreen(AppAnalytics.Checkout);
            // Opening checkout also counts as adding the tee time to the cart, which sends
            // add_to_cart and the background checkout tracking post.
            LogCheckoutAddOrRemoveCartTeetimeEvent(true);
        }
        public static void ReportLoginScreen()
        {
            //We are not reporting this screen at the moment as it overrides the checkout create account screens.
        }
        public static void ReportCreateAccountStepsScreen(int step)
        {
            // The step number fills the template. For example, step 2 gives "Create Account - 2".
            var formattedString = string.Format(CreateAccountSteps, step);
            ReportScreen(formattedString);
        }
        public static void ReportReservationHistoryScreen() => ReportScreen(ReservationHistory);
        public static void ReportReservationDetailsScreen() => ReportScreen(ReservationDetails);
        public static void ReportProfileOwnerScreen() => ReportScreen(ProfileOwner);
        public static void ReportEditProfileScreen() => ReportScreen(EditProfile);
        public static void ReportProfileViewerScreen() => ReportScreen(ProfileViewer);
        public static void ReportFriendSearchScreen() => ReportScreen(FriendSearch);
        /// <summary>
        /// Chooses the owner or viewer title depending on whose friend list is open.
        /// </summary>
        public static void ReportFriendListScreen(bool owner)
        {
            if (owner)
            {
                ReportOwnerFriendListScreen();
            }
            else
            {
                ReportFriendFriendListScreen();
            }
        }

        private static void ReportOwnerFriendListScreen() => ReportScreen(OwnerFriendList);
        private static void ReportFriendFriendListScreen() => ReportScreen(FriendList);
        public static void ReportAllFiltersScreen() => ReportScreen(AllFilters);
        public static void ReportIndividualFilterScreen(string timesFilterChipType)
        {
            // The chip type fills the quick filter template, for example "Quick Filter - Price".
            var formattedString = string.Format(IndividualFilter, timesFilterChipType);
            ReportScreen(formattedString);
        }
        public static void ReportConfirmationScreen()
        {
            ReportScreen(Confirmation);
        }
        public static void ReportMembershipStandAloneScreen(int? productId, int? productType, int? productPriceId) =>
            ReportMembershipScreen(StandAlone, productId, productType, productPriceId);
        /// <summary>
        /// The screenName must be a template with a {0} placeholder. It is filled with the
        /// comma-joined ids from GetMembershipIdsFormatted.
        /// </summary>
        public static void ReportMembershipScreen(string screenName, int? productId, int? productType, int? productPriceId)
        {
            var productIdFormatted = GetMembershipIdsFormatted(productId, productType, productPriceId);
            var formattedString = string.Format(screenName, productIdFormatted);
            ReportScreen(formattedString);
        }
        /// <summary>
        /// The order is product id, type, then pricing id, which differs from the "type|id|price"
        /// item id used in events. Nulls become empty, so three nulls give ",,".
        /// </summary>
        public static string GetMembershipIdsFormatted(int? productId, int? productType, int? productPriceId) =>
            $"{productId},{productType},{productPriceId}";
        public static void ReportMembershipLandingpageScreen(int? productId, int? productType, int? productPriceId) =>
            ReportMembershipScreen(MembershipLandingpage, productId, productType, productPriceId);
        public static void ReportMembershipInterstitialScreen(int? productId, int? productType, int? productPriceId) =>
            ReportMembershipScreen(MembershipInterstitial, productId, productType, productPriceId);
        public static void ReportAboutUsScreen() => ReportScreen(AboutUs);
        public static void ReportOrderHistoryScreen() => ReportScreen(OrderHistory);
        public static void ReportSettingsScreen() => ReportScreen(Settings);
        public static void ReportPrivacySettingsScreen() => ReportScreen(PrivacySettings);
        public static void ReportManagePaymentsCheckoutScreen() => ReportManagePaymentsScreen(ManagePaymentsCheckout);
        public static void ReportManagePaymentsAccountScreen() => ReportManagePaymentsScreen(ManagePaymentsAccount);
        public static void ReportManagePaymentsMembershipScreen() => ReportManagePaymentsScreen(ManagePaymentsMembership);
        public static void ReportManagePaymentsSmartPlayScreen() => ReportManagePaymentsScreen(ManagePaymentsSmartPlay);

        private static void ReportManagePaymentsScreen(string screen)
        {
            // Manage-payment screens are sent to Valnolor as well. A null Valnolor service skips
            // that part only.
            ValnolorAnalyticsService?.TrackView(screen);
            ReportScreen(screen);
        }

        public static void ReportRewardsScreen() => ReportScreen(AppAnalytics.Rewards);
        public static void ReportInboxScreen() => ReportScreen(AppAnalytics.Inbox);
        public static void ReportOnlineStoreScreen() => ReportScreen(AppAnalytics.OnlineStore);
        public static void ReportWebUrlScreen() => ReportScreen(WebUrlScreen);

        #endregion
    }
}
