/*
 * Fixed strings used for analytics, grouped by role: camelCase event names, title-case screen
 * names, and the category, action and label values that go with an event, plus a few key strings
 * and one label format. Every member is a const string, so the compiler copies each value into the
 * code that uses it. A changed value therefore reaches other assemblies only after they are
 * rebuilt. Several display values repeat under different constants, and each copy must be edited
 * on its own.
 */
namespace CyleRa.Model
{
    /// <summary>
    /// Contains all constants related to analytics.
    /// </summary>
    public static class AnalyticsConstant
    {
        /// <summary>
        /// Event name, category and action for the PMP group of impressions and clicks. The event
        /// names are camelCase identifiers, while the category and action are readable text.
        /// </summary>
        public const string FEATURE_IMPRESSION_EVENT = "pmpImpression";

        public const string FEATURE_CLICK_EVENT = "pmpTap";

        public const string FEATURE_IMPRESSION_CATEGORY = "PMP";

        public const string FEATURE_IMPRESSION_ACTION = "PMP Impression";

        public const string FEATURE_CLICK_ACTION = "PMP Click";

        /// <summary>
        /// Composite format with two slots: string.Format(PMP_LABEL_FORMAT, "Home", "Banner")
        /// yields "Home | Banner". A part that itself contains " | " makes the label impossible to
        /// split back into its two parts.
        /// </summary>
        public const string PMP_LABEL_FORMAT = "{0} | {1}";

        /// <summary>
        /// Same event, category and action layout as the PMP group above. Neither group defines a
        /// separate click category, only an impression category.
        /// </summary>
        public const string STANDARD_IMPRESSION_EVENT = "standardImpression";

        public const string STANDARD_CLICK_EVENT = "standardTap";

        public const string STANDARD_IMPRESSION_CATEGORY = "Standard";

        public const string STANDARD_IMPRESSION_ACTION = "Standard Impression";

        public const string STANDARD_CLICK_ACTION = "Standard Click";

        /// <summary>
        /// Key strings rather than display values. Like event names they are camelCase, so changing
        /// one renames a key instead of relabelling data.
        /// </summary>
        public const string EVENT = "event";

        public const string EVENT_CATEGORY = "eventCategory";

        public const string EVENT_ACTION = "eventAction";

        public const string EVENT_LABEL = "eventLabel";

        public const string SCREEN_NAME_VARIABLE = "screenName";

        /// <summary>
        /// Event names begin here, each a camelCase identifier in contrast to the title-case
        /// screen, category, action and label text. More EVENT_NAME_ constants appear further down,
        /// mixed in with the categories.
        /// </summary>
        public const string EVENT_NAME_OPEN_SCREEN = "openScreen";

        public const string EVENT_NAME_BOTTOM_NAV_TAP = "bottomNavTap";

        public const string EVENT_NAME_STANDARD_CLICK = "standardClick";

        public const string EVENT_NAME_TEE_TIME_DETAIL_SHARE =
            "teeTimeDetailShare";

        public const string EVENT_NAME_PRODUCT_DETAIL_VIEW =
            "productDetailView";

        public const string EVENT_NAME_ADD_TO_CART = "addToCart";

        public const string EVENT_NAME_REMOVE_FROM_CART = "removeFromCart";

        public const string EVENT_NAME_CHECKOUT = "checkout";

        public const string EVENT_NAME_PURCHASE = "purchase";

        public const string EVENT_NAME_LOGIN = "login";

        public const string EVENT_NAME_FORGOT_PASSWORD = "forgotPassword";

        /// <summary>
        /// The number in each value matches the constant suffix, so ACCOUNT_1 to ACCOUNT_3 read
        /// "Create Account Step 1" to "Create Account Step 3". Another step needs a new constant
        /// with the next number.
        /// </summary>
        public const string SCREEN_NAME_ACCOUNT_1 = "Create Account Step 1";

        public const string SCREEN_NAME_ACCOUNT_2 = "Create Account Step 2";

        public const string SCREEN_NAME_ACCOUNT_3 = "Create Account Step 3";

        public const string SCREEN_NAME_ACTIVITY = "Activity";

        public const string SCREEN_NAME_APP_ENTRY = "App Entry";

        public const string SCREEN_NAME_CHECKOUT = "Checkout";

        /// <summary>
        /// Checkout screen variants differ only by the word before "Checkout". The plain checkout
        /// screen is SCREEN_NAME_CHECKOUT, and the checkout login screens are
        /// SCREEN_NAME_LOGIN_CHECKOUT and SCREEN_NAME_LOGIN_CHECKOUT_GUEST further down.
        /// </summary>
        public const string SCREEN_NAME_CHECKOUT_ACCOUNT_CREDIT =
            "Credits Checkout";

        public const string SCREEN_NAME_CHECKOUT_GIFT_CARD =
            "Gift Card Checkout";

        public const string SCREEN_NAME_CHECKOUT_MASTERPASS =
            "Masterpass Checkout";

        public const string SCREEN_NAME_CHECKOUT_PAYMENT_METHODS =
            "Payment Method Checkout";

        public const string SCREEN_NAME_COURSE_DETAILS = "Course Details";

        public const string SCREEN_NAME_COURSE_FAVORITES = "Favorites";

        public const string SCREEN_NAME_EDIT_PROFILE = "Edit Profile";

        public const string SCREEN_NAME_FACILITY_TEE_TIME =
            "Facility Tee Time";

        public const string SCREEN_NAME_FEDERATED_SEARCH =
            "Type Ahead Search";

        public const string SCREEN_NAME_FORGOT_PASSWORD =
            "Forgot Password";

        public const string SCREEN_NAME_HOME = "Home";

        public const string SCREEN_NAME_LOGIN_CHECKOUT = "Checkout Log In";

        public const string SCREEN_NAME_LOGIN_CHECKOUT_GUEST =
            "Checkout Guest Log In";

        public const string SCREEN_NAME_MENU = "Menu";

        public const string SCREEN_NAME_MENU_ABOUT = "About";

        public const string SCREEN_NAME_LOGIN = "Log In";

        public const string SCREEN_NAME_MENU_PAYMENT = "Manage Payments";

        public const string SCREEN_NAME_MENU_PAYMENT_ACCOUNT_CREDIT =
            "Manage Credits";

        public const string SCREEN_NAME_MENU_PAYMENT_GIFT_CARD =
            "Manage Gift Cards";

        public const string SCREEN_NAME_MENU_SETTINGS = "Settings";

        public const string SCREEN_NAME_QUICK_LINKS = "Quick Links";

        public const string SCREEN_NAME_RESERVATION_HISTORY =
            "Reservations History";

        /// <summary>
        /// The value is shorter than the constant name, and a substring search for "Reservation"
        /// matches both this value and "Reservations History" above.
        /// </summary>
        public const string SCREEN_NAME_RESERVATION_HISTORY_DETAIL =
            "Reservation";

        public const string SCREEN_NAME_REWARDS = "Rewards Dashboard";

        public const string SCREEN_NAME_REWARDS_AVAILABLE =  "Available Rewards";

        public const string SCREEN_NAME_SEARCH = "Search";

        public const string SCREEN_NAME_SPLASH = "Splash";

        public const string SCREEN_NAME_TEE_TIME_CONFIRMATION =
            "Confirmation";

        public const string SCREEN_NAME_TEE_TIME_DETAILS = "Tee Time Details";

        public const string SCREEN_NAME_VIP_LANDING = "VIP Landing";

        public const string SCREEN_NAME_VIP_CHECKOUT = "VIP Checkout";

        public const string SCREEN_NAME_VIP_CHECKOUT_PAYMENT_METHODS =
            "Payment Method VIP Checkout";

        public const string SCREEN_NAME_VIP_CONFIRMATION = "VIP Confirmation";

        public const string SCREEN_NAME_VIP_SETTINGS = "VIP Settings";

        /// <summary>
        /// Course-play constant names use COURSE_PLAY, but several values use GPS or scoring
        /// wording. For example, SCREEN_NAME_COURSE_PLAY_MAP is "GPS" and
        /// SCREEN_NAME_COURSE_PLAY_SCORING is "Enter Scores", so a name cannot be inferred from the
        /// constant.
        /// </summary>
        public const string SCREEN_NAME_COURSE_PLAY_LANDING =
            "GPS & Scoring Home";

        public const string SCREEN_NAME_COURSE_PLAY_COURSE_SEARCH =
            "GPS Course Search";

        public const string SCREEN_NAME_COURSE_PLAY_ROUND_DETAILS =
            "GPS Round Setup";

        public const string SCREEN_NAME_COURSE_PLAY_GOLFERS_SELECT =
            "Manage Golfers";

        public const string SCREEN_NAME_COURSE_PLAY_EDIT_GOLFER =
            "Edit Golfer";

        public const string SCREEN_NAME_COURSE_PLAY_SCORING = "Enter Scores";

        public const string SCREEN_NAME_COURSE_PLAY_MAP = "GPS";

        public const string SCREEN_NAME_COURSE_PLAY_SCORING_SCORECARD =
            "Scorecard Active";

        public const string SCREEN_NAME_COURSE_PLAY_SETTINGS =
            "GPS Settings";

        public const string SCREEN_NAME_COURSE_PLAY_STATS = "Statistics";

        public const string SCREEN_NAME_COURSE_PLAY_SCORECARD_HISTORY =
            "Scorecard History";

        public const string SCREEN_NAME_COURSE_PLAY_SCORECARD_HISTORY_DETAIL =
            "Scorecard Post Round";

        public const string SCREEN_NAME_PROMOTION_VIEW = "Promotion";

        public const string SCREEN_NAME_PRIVACY_SETTINGS = "Privacy Settings";

        public const string SCREEN_NAME_PUBLIC_PROFILE = "Public Profile";

        public const string SCREEN_NAME_FRIEND_SEARCH = "Friend Search";

        public const string SCREEN_NAME_FRIEND_LIST = "Friend List";

        /// <summary>
        /// Categories begin here. The facility tee time, tee time details and login categories
        /// reuse the exact text of the matching screen-name constants as separate definitions, so
        /// editing one leaves the other unchanged.
        /// </summary>
        public const string EVENT_CATEGORY_NAVIGATION = "Navigation";

        public const string EVENT_CATEGORY_TEE_TIME_DETAILS =
            "Tee Time Details";

        public const string EVENT_CATEGORY_ECOMMERCE = "Ecommerce";

        public const string EVENT_CATEGORY_FACILITY_TEE_TIME =
            "Facility Tee Time";

        public const string EVENT_CATEGORY_LOGIN = "Log In";

        public const string EVENT_CATEGORY_LOGIN_GUEST = "Log In Guest";

        /// <summary>
        /// The two date picker labels differ only in their last word, Home or Search.
        /// </summary>
        public const string EVENT_LABEL_DATE_PICKER_HOME = "Date Picker Home";

        public const string EVENT_LABEL_DATE_PICKER_SEARCH = "Date Picker Search";

        public const string EVENT_ACTION_TAP = "Tap";

        public const string EVENT_ACTION_SHARE = "Share";

        public const string EVENT_ACTION_SEARCH = "Search";

        public const string EVENT_ACTION_PRODUCT_DETAIL_VIEW =
            "Product Detail View";

        /// <summary>
        /// Login outcomes are the bare words Success and Failure. Only the category,
        /// EVENT_CATEGORY_LOGIN or EVENT_CATEGORY_LOGIN_GUEST, distinguishes a login result from
        /// any other Success or Failure.
        /// </summary>
        public const string EVENT_ACTION_LOGIN_SUCCESS = "Success";

        public const string EVENT_ACTION_LOGIN_FAILURE = "Failure";

        public const string EVENT_ACTION_FORGOT_PASSWORD = "Forgot Password";

        /// <summary>
        /// The filter event name, category and action pair up only by naming. Nothing in this class
        /// ties them together, and the same holds for the filter chips pair below.
        /// </summary>
        public const string EVENT_NAME_FILTER_SEARCH = "filterSearch";

        public const string EVENT_CATEGORY_FILTER = "Filter";

        public const string EVENT_ACTION_APPLY_FILTER = "Apply Filter";

        public const string EVENT_NAME_FILTER_CHIPS = "filterChips";

        public const string EVENT_CATEGORY_FILTER_CHIPS = "Filter Chips";

        public const string TM_EVENT_LABEL = "TaylorMade Filter";

        public const string TM_EVENT_LABEL_STATS = "TaylorMade Stats";

        public const string EVENT_NAME_SEARCH_MODULE = "searchModule";

        public const string EVENT_NAME_PREVIOUS_SEARCH = "previousSearch";

        public const string EVENT_CATEGORY_SEARCH_MODULE = "Search Module";

        public const string EVENT_CATEGORY_PREVIOUSLY_SEARCHED =
            "Previously Searched";

        public const string EVENT_ACTION_AUTO = "Auto";

        public const string EVENT_NAME_FAVORITES_ACTION = "favoritesAction";

        public const string EVENT_CATEGORY_FAVORITES = "Course Favorites";

        public const string EVENT_ACTION_ADD_TO_FAVORITES = "Add to Favorites";

        public const string EVENT_ACTION_REMOVE_FROM_FAVORITES =
            "Remove from Favorites";

        /// <summary>
        /// The value "Tap to View" shares no wording with the constant name, so recorded data shows
        /// this text and never "selected".
        /// </summary>
        public const string EVENT_ACTION_FAVORITE_SELECTED = "Tap to View";

        public const string EVENT_NAME_SPONSORSHIP = "sponsorship";

        public const string EVENT_CATEGORY_SPONSORSHIP = "Sponsorship";

        /// <summary>
        /// Generic one-word actions, distinct from the longer group actions at the top: "Click"
        /// here versus "PMP Click" in FEATURE_CLICK_ACTION.
        /// </summary>
        public const string EVENT_ACTION_CLICK = "Click";

        public const string EVENT_ACTION_IMPRESSION = "Impression";

        public const string EVENT_NAME_QUICK_LINKS = "quickLinks";

        /// <summary>
        /// This category, the promotion category next to SCREEN_NAME_PROMOTION_VIEW, and the
        /// privacy settings category all repeat the text of a screen-name constant.
        /// </summary>
        public const string EVENT_CATEGORY_QUICK_LINKS = "Quick Links";

        public const string EVENT_NAME_PROMOTION = "promotion";

        public const string EVENT_CATEGORY_PROMOTION = "Promotion";

        /// <summary>
        /// The value is the plain word "update", while the social privacy event below uses
        /// "privacyUpdate", so the two share no common prefix.
        /// </summary>
        public const string EVENT_NAME_PRIVACY_SETTINGS_ACTION = "update";

        public const string EVENT_CATEGORY_PRIVACY_SETTINGS =
            "Privacy Settings";

        public const string EVENT_NAME_PRIVACY_SETTINGS_SOCIAL =
            "privacyUpdate";

        /// <summary>
        /// Each invite or payment event has its own name and category constant. The send and
        /// accepted actions after them are defined once each, with nothing here pairing them to a
        /// particular category.
        /// </summary>
        public const string EVENT_NAME_INVITE_TO_PLAY = "inviteToPlay";

        public const string EVENT_NAME_INVITE_TO_SPLIT = "inviteToSplit";

        public const string EVENT_NAME_SPLIT_PAYMENT_COMPLETE =
            "splitPaymentComplete";

        public const string EVENT_CATEGORY_INVITE_TO_PLAY = "Invite to Play";

        public const string EVENT_CATEGORY_INVITE_TO_SPLIT_PAYMENT =
            "Invite to Split Payment";

        public const string EVENT_CATEGORY_SPLIT_PAYMENT_COMPLETE =
            "Split Payment Complete";

        public const string EVENT_ACTION_SEND_INVITE = "Send Invite";

        public const string EVENT_ACTION_INVITE_ACCEPTED =
            "Invite Accepted";

        /// <summary>
        /// EVENT_ACTION_FRIEND_REQUEST further down has the same text as this category.
        /// </summary>
        public const string EVENT_NAME_FRIEND_REQUEST = "friendRequest";

        public const string EVENT_CATEGORY_FRIEND_REQUEST =
            "Friend Request";

        public const string EVENT_CATEGORY_PROFILE = "Profile";

        public const string EVENT_ACTION_SEND = "Send";

        public const string EVENT_ACTION_ACCEPT = "Accept";

        public const string EVENT_ACTION_DENY = "Deny";

        /// <summary>
        /// The value is the past-tense "Cancelled", unlike the present-tense Send, Accept and Deny
        /// beside it, so data carries that exact word.
        /// </summary>
        public const string EVENT_ACTION_CANCEL = "Cancelled";

        public const string EVENT_ACTION_FRIEND_REQUEST = "Friend Request";

        public const string EVENT_LABEL_FRIEND_SEARCH = "Friends Search";

        public const string EVENT_LABEL_FRIEND_LIST = "Friends List";

        public const string EVENT_LABEL_PUBLIC_PROFILE = "Public Profile";

        public const string EVENT_LABEL_PRIVATE_PROFILE = "Private Profile";

        /// <summary>
        /// The interstitial event has a camelCase name and its own category text. The three actions
        /// that follow are add to cart, remind later and close window.
        /// </summary>
        public const string EVENT_NAME_GP_INTERSTITIAL =
            "gpInterstitial";

        public const string EVENT_CATEGORY_GP_INTERSTITIAL =
            "LanreDor Interstitial";

        public const string EVENT_ACTION_ADD_TO_CART = "Add to Cart";

        public const string EVENT_ACTION_REMIND_LATER = "Remind me Later";

        public const string EVENT_ACTION_CLOSE_WINDOW = "Close Window";
    }
}
