namespace CyleRa.Compete.Services.Analytics
{
    public static partial class Firebase
    {
        /// <summary>
        /// These are Firebase Analytics predefined event names. Values must match the reserved
        /// names exactly to be treated as standard events rather than custom ones. They are static
        /// readonly, not const, so they are read at run time and cannot serve as switch case labels
        /// or attribute arguments.
        /// </summary>
        public static class EventName
        {
            /// <summary>
            /// Add Payment Info. This event signifies that a user has submitted their payment information to your app.
            /// </summary>
            public static readonly string AddPaymentInfo = "add_payment_info";

            /// <summary>
            /// Add to Cart. This event signifies that an item was added to a cart for purchase.
            /// </summary>
            public static readonly string AddToCart = "add_to_cart";

            /// <summary>
            /// Add to Wishlist. Event sent when an item was added to a wishlist.
            /// </summary>
            public static readonly string AddToWishlist = "add_to_wishlist";

            /// <summary>
            /// App Open. Log this event to supplement the app_open event that is already logged automatically by the Firebase SDK.
            /// </summary>
            public static readonly string AppOpen = "app_open";

            /// <summary>
            /// Begin Checkout. This event signifies that a user has begun checking out.
            /// </summary>
            public static readonly string BeginCheckout = "begin_checkout";

            /// <summary>
            /// Campaign Details. This event signifies when app gets opened through a link that could potentially be a deep link - includes params that identify the campaign context with which the app was opened.
            /// </summary>
            public static readonly string CampaignDetails = "campaign_details";

            /// <summary>
            /// Checkout Progress. Sent when a user is going through a checkout process, which helps you assess decline in retention through each checkout step.
            /// </summary>
            public static readonly string CheckoutProgress = "checkout_progress";

            /// <summary>
            /// Earn Virtual Currency. This event tracks the awarding of virtual currency in your app. Events like this can help you understand the economy of your app and how your users are engaging with your virtual currency. 
            /// </summary>
            public static readonly string EarnVirtualCurrency = "earn_virtual_currency";

            /// <summary>
            /// Ecommerce Purchase. Event sent when a user has completed the purchase process.
            /// </summary>
            public static readonly string EcommercePurchase = "ecommerce_purchase";

            /// <summary>
            /// Generate Lead. This event signifies that a lead has been successfully generated.
            /// </summary>
            public static readonly string GenerateLead = "generate_lead";

            /// <summary>
            /// Join Group. This event signifies that a user has joined a group such as a guild, team or family.
            /// </summary>
            public static readonly string JoinGroup = "join_group";

            /// <summary>
            /// Level End. Sent at the end of a player's session at a particular level.
            /// </summary>
            public static readonly string LevelEnd = "level_end";

            /// <summary>
            /// Level Start. Sent at the beginning of a player's session at a particular level.
            /// </summary>
            public static readonly string LevelStart = "level_start";

            /// <summary>
            /// Level Up. Sent when a player levels up.
            /// </summary>
            public static readonly string LevelUp = "level_up";

            /// <summary>
            /// Login. Apps with a login feature can use this event to signify that a user has logged in.
            /// </summary>
            public static readonly string Login = "login";

            /// <summary>
            /// Post Score. Sent when a user's score is updated.
            /// </summary>
            public static readonly string PostScore = "post_score";

            /// <summary>
            /// Present Offer. This event signifies that an app has displayed in-app content that could have monetary value. For example, this event could be used when an ad is displayed within an app.
            /// </summary>
            public static readonly string PresentOffer = "present_offer";

            /// <summary>
            /// Purchase Refund. This event tracks refunding of previous purchases.
            /// </summary>
            public static readonly string PurchaseRefund = "purchase_refund";

            /// <summary>
            /// Remove from Cart. This event signifies the removal of an item from a shopping cart.
            /// </summary>
            public static readonly string RemoveFromCart = "remove_from_cart";

            /// <summary>
            /// Search. Apps with a search function (for flights, e-commerce sites, real estate listings, etc) should implement this event to track searches within the app.
            /// </summary>
            public static readonly string Search = "search";

            /// <summary>
            /// Select Content. This general purpose event signifies that a user has selected some content of a certain type in an app. The content can be any object in your app. This event can help you identify popular content in your app.
            /// </summary>
            public static readonly string SelectContent = "select_content";

            /// <summary>
            /// Set Checkout Option. This event signifies that a user has indicated their preferred shipping option (for example).
            /// </summary>
            public static readonly string SetCheckoutOption = "set_checkout_option";

            /// <summary>
            /// Share. Apps with social features can log this event when a user has shared an item.
            /// </summary>
            public static readonly string Share = "share";

            /// <summary>
            /// Sign Up. This event indicates that a user has signed up for an account in your app. The parameter signifies the method by which the user signed up. Use this event to understand the different behaviors between logged in and logged out users.
            /// </summary>
            public static readonly string SignUp = "sign_up";

            /// <summary>
            /// Spend Virtual Currency. This event tracks the sale of virtual goods in your app and can help you identify which virtual goods are popular with your users.
            /// </summary>
            public static readonly string SpendVirtualCurrency = "spend_virtual_currency";

            /// <summary>
            /// Tutorial Begin. Sent when a user begins a tutorial or training.
            /// </summary>
            public static readonly string TutorialBegin = "tutorial_begin";

            /// <summary>
            /// Tutorial Complete. Sent when a user completes a tutorial or training.
            /// </summary>
            public static readonly string TutorialComplete = "tutorial_complete";

            /// <summary>
            /// Unlock Achievement. Log this event when the user has unlocked an achievement.
            /// </summary>
            public static readonly string UnlockAchievement = "unlock_achievement";

            /// <summary>
            /// View Item. This event signifies that some content was shown to the user. This content may be a product, a drawing in a game, or a webpage or just a simple image or text.
            /// </summary>
            public static readonly string ViewItem = "view_item";

            /// <summary>
            /// View Item List. Log this event when the user has been presented with a list of items of a certain category.
            /// </summary>
            public static readonly string ViewItemList = "view_item_list";

            /// <summary>
            /// View Search Results. Log this event when the user has been presented with the results of a search.
            /// </summary>
            public static readonly string ViewSearchResults = "view_search_results";
        }
    }
}
