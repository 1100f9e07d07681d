/*
 * Holds the app's display strings, format templates, HTML snippets, icon address templates and a
 * few settings as public static fields, grouped by screen. The fields are mutable rather than
 * const, so any of them can be reassigned at runtime and readers get the current value. Fields
 * computed from others during type initialization are the exception and keep their first value.
 * Format templates take numbered placeholders filled by string.Format. The icon templates use
 * double-brace tokens that MenuItemUtil replaces by plain text substitution.
 */
using System.Collections.Generic;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services.Orders;

namespace Cylera.Smart.Play.ViewModels.Utils
{
    public static class CommonText
    {
        #region Various 
        /// <summary>
        /// Reads CheckInGreenFeesSubtitleTemplate at call time, so it sees the current template.
        /// Example: 2 and "$40.00" give "(2 Golfers x $40.00)"; a count of 1, 0 or below drops the
        /// s.
        /// </summary>
        public static string CheckInGreenFeesSubtitle(int playerCount, string amount) => string.Format(CheckInGreenFeesSubtitleTemplate, playerCount, (playerCount > 1 ? "s" : string.Empty), amount);
        
        /// <summary>
        /// Generic error titles and messages with no placeholders; they can be shown as they are.
        /// </summary>
        public static string ErrorActionTitle = "Error";
        public static string ErrorUnknown = "An unexpected error has occurred.";
        public static string ErrorUnknownCourseSettings = "An unexpected error has occurred while loading course settings";
        public static string ErrorUnknownReservations = "An unexpected error has occurred while loading your reservations";
        public static string ErrorNoInternet = "Internet is not available.";
        public static string ErrorCheckInText = "An unexpected error has occurred in the check in process. Please proceed to the pro shop to check in for your tee time.";
        public static string ErrorTimeoutMessage = "Check signal and try again";
        public static string ErrorPaymentMethodRequiredMessage = "A payment option must be selected";
        public static string ErrorPopupCartEmptyTitle = "Your cart is empty";
        public static string ErrorPopupCartEmptyMessage = "Add a few items and try again.";
        public static string ErrorMenuIssueMessage = "The menu could not be loaded. Please try again.";
        public static string MessageMenuNotFound = "No menu is available at this course right now.";
        public static string ErrorConfirmationProductText = "You have successfully paid and checked in for your round. However, we were unable to process the range ball order at this time. Please proceed to the pro shop to purchase range balls.";

        #endregion

        #region CheckIn
        /// <summary>
        /// {0} takes the points count: 100 gives "Earn 100 points by checking in".
        /// </summary>
        public static string CheckInLoyaltyText = "Earn {0} points by checking in";
        public static string CheckInTitle = "Check In";
        public static string CheckInConfirmationTitle = "Confirmation";
        public static string CheckInThanksPayCheckIn = "Thanks, you paid & checked in!";
        public static string CheckInThanksPrePaidCheckIn = "Thanks, you checked in!";
        /// <summary>
        /// {0} takes the golfers checked in, {1} the plural suffix ("s" or empty) and {2} the total
        /// slots, as in "3 Golfers (of 4)".
        /// </summary>
        public static string CheckInSubTitleCheckedInAvaliableSlots = "{0} Golfer{1} (of {2})";
        public static string CheckInHeaderReviewAndPay = "Review & Pay";
        public static string CheckInHeaderReview = "Review";
        public static string CheckInHeaderPaymentMethod = "Payment Method";
        public static string CheckInNumGolfersTitle = "Number of Golfers";
        /// <summary>
        /// Copied from CheckInNumGolfersTitle when the type initializes; reassigning that field
        /// later does not change this one.
        /// </summary>
        public static string PayCheckInPlayerSelectionTitle = CheckInNumGolfersTitle;
        public static string CheckInNumGolfersSubTitle = "Select how many golfers to check-in and pay.";
        public static string CheckInAndPayTitle = "Pay & Check In";
        public static string CheckInEstimatedTaxes = "Estimated Taxes";
        public static string CheckInDueNow = "Total Due Now";
        public static string CheckInPaid = "Total Paid";
        public static string CheckInPaidAtBooking = "Total Paid at Booking";
        public static string PayCheckInAtDeskText = "Show this confirmation at the front desk.";
        public static string CheckInTotal = "Total";
        public static string CheckInGreenFees = "Green Fees";
        /// <summary>
        /// Keep three placeholders in this order, since CheckInGreenFeesSubtitle passes count,
        /// suffix and amount.
        /// </summary>
        public static string CheckInGreenFeesSubtitleTemplate = "({0} Golfer{1} x {2})";
        public static string CheckInGreenAdditionalFees = "Additional Fees";
        /// <summary>
        /// These two are not text: a boolean switch and a decimal default value kept alongside the
        /// strings.
        /// </summary>
        public static bool CheckInLoyaltyEnabled = true;
        public static decimal CheckInPrepaidLoyaltyPointsDefaultValue = 100;
        
        #endregion

        #region Product 
        public static string AddToRoundTitle = "Add to Round";
        public static string AddToRoundSubTitle = "Include some practice range balls with your upcoming tee time.";
        /// <summary>
        /// {0} takes the product name and {1} the quantity: "Range Balls" and 2 give "Range Balls
        /// (x2)".
        /// </summary>
        public static string ProductLineItemTemplate = "{0} (x{1})";
        public static string ProductClearText =  "Clear Selection";
        #endregion
        
        #region Order Confirmation
        /// <summary>
        /// {0} takes the earned points.
        /// </summary>
        public static string ConfirmationPointsSubTitleText = "Earned {0} points for checking in";
        public static string ConfirmationWhatsNextTitleText = "What's Next?";
        /// <summary>
        /// HTML fragment; the inline style and list markup are part of the text, so it needs a view
        /// that renders HTML.
        /// </summary>
        public static string ConfirmationWhatsNextDefaultText = "<ul style=\"font-size: 14px;\"><li>Proceed to the starter with your confirmation approximately 5 minutes before your tee time.</li></ul>";

        /// <summary>
        /// Wraps one note in the same list markup. The three notes below are built from it during
        /// type initialization, which runs in declaration order, so this field must stay above
        /// them. Otherwise they would be formatted with a null format and type initialization would
        /// fail.
        /// </summary>
        public static string ConfirmationWhatsNextNoteFormat = "<ul style=\"font-size: 14px;\"><li>{0}</li></ul>";
        /// <summary>
        /// The inserted note keeps its literal {0}, because string.Format does not parse its
        /// arguments; the result still needs a second Format with the course name.
        /// </summary>
        public static string ConfirmationWhatsNextCourseText = string.Format(ConfirmationWhatsNextNoteFormat, "Check out the course info to <strong style=\"color: #1B87C8;\">learn more</strong> about playing {0}.");
        public static string ConfirmationWhatsNextCompeteText = string.Format(ConfirmationWhatsNextNoteFormat, "Score your round and wager with friends on <strong style=\"color: #1B87C8;\">CyleRa Compete</strong>.");
        public static string ConfirmationWhatsNextProductNoteText = string.Format(ConfirmationWhatsNextNoteFormat, "Visit the Pro Shop to pick up range balls");
        public static string ConfirmationWhatsNextCompeteUrl = "http://www.example-golf.example/compete";

        public static string ConfirmationNumberTitle = "Order Confirmation #";
        #endregion

        #region Order List
        public static int AdSectionHeight = 170;
        #endregion

        #region Order List

        public static string OrderListTitle = "Orders";

        public static string OrderListHeaderActive = "ACTIVE ORDERS";

        public static string OrderListHeaderPast = "PAST ORDERS";

        public static string OrderListActiveOrderMessage = "Looks like you don't have any active orders";

        public static string OrderListPastOrderMessage = "Looks like you don't have any past orders";

        #endregion

        #region Landing Page
        public static string LandingPageUpcomingReservationsTitleText = "Upcoming Tee Times";
        public static string LandingPageUpcomingReservationsEmptyText = "Oops! it looks like you do not have any reservations eligible within 24 hours for Mobile Check In";
        public static string LandingPageFoodAndBeverageText = "Food & Beverage:";
        public static string LandingPageFoodAndBeverageDescription = "Mobile order food, drinks, and more anytime you’re on the course, all from the CyleRa app.";
        public static string LandingPageGolfersPayCheckingIn = "Pay & Check In";
        public static string LandingPageViewOrderDetails = "View Order Details";
        public static string LandingPageFindCourseAction = "Not at this course?";
        public static string LandingPageStartOrderButton = "Start Order";
        public static string LandingPageExploreMenuButton = "Explore Menu";
        public static string LandingPageReservationCheckIn = "Check In";

        public static string LandingPageMenuOrderStatesPreparing = "Preparing your order";
        public static string LandingPageMenuOrderStatesOutForDelivery = "Out for Delivery";
        public static string LandingPageMenuOrderStatesDelivered = "Delivered";
        public static string LandingPageMenuOrderStatesDefault = "Order Placed";
        /// <summary>
        /// Tokens are literal double braces, since no format string is applied here; MenuItemUtil
        /// swaps in the facility id and the category name with spaces removed.
        /// </summary>
        public static string LandingPageFacilityMenuItemIconUrlTemplate = "http://images.example-golf.example/gn3/images/SmartPlay/QA/FAndBSponsor/gnus_{{facilityIdPlaceholder}}_{{categoryNamePlaceholder}}_fandbsponsor.png";
        public static string LandingPageDefaultMenuItemIconUrlTemplate = "http://images.example-golf.example/gn3/images/SmartPlay/QA/{{categoryNamePlaceholder}}.png";
        /// <summary>
        /// Last-resort icon, appended after the other candidates and used alone when the group is
        /// null.
        /// </summary>
        public static string LandingPageMenuItemBackUpIconUrl = "http://images.example-golf.example/gn3/images/SmartPlay/QA/Other.png";
        /// <summary>
        /// {0} is the single value inserted into this title.
        /// </summary>
        public static string LandingPageMenuNotAtThisCourseTitleTemplate = "Not at {0}?";
        public static string LandingPageMenuNotAtThisCourseSubTitle = "Here are the other courses near you:";
        /// <summary>
        /// Color kept as a hex string, not as a color value.
        /// </summary>
        public static string LandingPageMenuBackgroundColor = "#EEF0F6";
        #endregion

        #region Orders

        public static string DeliveryButtonTitle = "On-Course Delivery";
        public static string PickupButtonTitle = "Pickup";
        public static string PickupSelectedMessage = "Suggested only for orders placed on the front 9";
        public static string DeliveryOptionRequired = "Delivery Options (Required)";

        public static string DeliveryOptionBottomSheetTitle = "Delivery Options Info";
        /// <summary>
        /// HTML with bold and line-break tags, so it needs an HTML-capable view.
        /// </summary>
        public static string DeliveryOptionBottomSheetHtml = "<b>Pickup:</b><br>Your order can be picked up at the designated location assigned on your order confirmation.To keep pace of play, it is suggested that Pickup orders only be placed while on the front 9 of the golf course or in close proximity to the clubhouse.<br><br><b>On - Course Delivery:</b><br>Your order will be delivered to your active location anywhere on the golf course.";

        public static string SelectPayment = "Select payment method.";

        public static string CheckoutTitle = "Checkout";

        public static string PickUpDefaultConfirmationMessage = "Your order will be ready for pickup in clubhouse";

        public static string OnCourseDeliveryDefaultConfirmationMessage = "Your order will be delivered to your active location on the golf course";

        public static string DeliveryDefaultConfirmationMessage = "Thank you for using SmartPlay to place your order.";

        public static string OrderPlacedConfirmationMessage = "Your order has been placed!";

        public static string OrderDetailViewTitle = "Order Details";
        public static string ConfirmationViewTitle = "Order Confirmation";


        #endregion

        #region Common
        /// <summary>
        /// Shared button and dialog labels; plain text with no placeholders.
        /// </summary>
        public static string ModifyLabel = "MODIFY";

        public static string PermissionModalTitle = "Permission";

        public static string PermissionModalMessagesCallPhone = "Please check permission settings for your device.";

        public static string PermissionModalAppSettingsButton = "App settings";

        public static string ActionCloseText = "Close";

        public static string MenuTitle = "Menu";

        public static string AcknowledgeDialogAction = "OK";

        public static string AddCartButton = "Add to Cart";

        public static string ModifyCartButton = "Modify Order";

        public static string RemoveCartButton = "Remove Item";

        #endregion
    }
}
