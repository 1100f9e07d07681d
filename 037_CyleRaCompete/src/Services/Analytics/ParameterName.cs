/*
 * Lists parameter keys as snake_case strings, for naming the values attached to logged events, in
 * the same partial Firebase class that holds Firebase.EventName. Each member only pairs a readable
 * identifier with its wire key; nothing here checks which keys go with which event or what type
 * their values take.
 */
namespace CyleRa.Compete.Services.Analytics
{
    public static partial class Firebase
    {
        /// <summary>
        /// Nested beside EventName so callers write Firebase.ParameterName.X, and these keys cannot
        /// be mixed up with the Compete names.
        /// </summary>
        public static class ParameterName
        {
            public static readonly string AchievementId = "achievement_id";
            /// <summary>
            /// Member name and key differ here: the key is the short form aclid, so searching logs
            /// by the member name will not find it.
            /// </summary>
            public static readonly string AdNetworkClickId = "aclid";
            public static readonly string Affiliation = "affiliation";
            public static readonly string Campaign = "campaign";
            public static readonly string Character = "character";
            public static readonly string CheckoutStep = "checkout_step";
            public static readonly string CheckoutOption = "checkout_option";
            public static readonly string Content = "content";
            public static readonly string ContentType = "content_type";
            public static readonly string Coupon = "coupon";
            public static readonly string Cp1 = "cp1";
            public static readonly string CreativeName = "creative_name";
            public static readonly string CreativeSlot = "creative_slot";
            public static readonly string Currency = "currency";
            public static readonly string Destination = "destination";
            /// <summary>
            /// EndDate and StartDate fix only the keys; the date format of their values is left to
            /// the caller.
            /// </summary>
            public static readonly string EndDate = "end_date";
            public static readonly string ExtendSession = "extend_session";
            public static readonly string FlightNumber = "flight_number";
            public static readonly string GroupId = "group_id";
            public static readonly string Index = "index";
            public static readonly string ItemBrand = "item_brand";
            public static readonly string ItemCategory = "item_category";
            public static readonly string ItemId = "item_id";
            public static readonly string ItemLocationId = "item_location_id";
            public static readonly string ItemName = "item_name";
            public static readonly string ItemList = "item_list";
            public static readonly string ItemVariant = "item_variant";
            public static readonly string Level = "level";
            public static readonly string LevelName = "level_name";
            public static readonly string Location = "location";
            public static readonly string Medium = "medium";
            /// <summary>
            /// Method and SignUpMethod are distinct keys, so a value logged under one is not found
            /// under the other.
            /// </summary>
            public static readonly string Method = "method";
            public static readonly string NumberOfNights = "number_of_nights";
            public static readonly string NumberOfPassengers = "number_of_passengers";
            public static readonly string NumberOfRooms = "number_of_rooms";
            public static readonly string Origin = "origin";
            public static readonly string Price = "price";
            public static readonly string Quantity = "quantity";
            public static readonly string Score = "score";
            public static readonly string SearchTerm = "search_term";
            public static readonly string Shipping = "shipping";
            public static readonly string SignUpMethod = "sign_up_method";
            public static readonly string Source = "source";
            public static readonly string StartDate = "start_date";
            /// <summary>
            /// Success is only a key; whether its value is a boolean or text depends on the caller.
            /// </summary>
            public static readonly string Success = "success";
            public static readonly string Tax = "tax";
            public static readonly string Term = "term";
            public static readonly string TransactionId = "transaction_id";
            public static readonly string TravelClass = "travel_class";
            /// <summary>
            /// Value and Price are separate keys; which one an event carries is chosen by the
            /// caller.
            /// </summary>
            public static readonly string Value = "value";
            public static readonly string VirtualCurrencyName = "virtual_currency_name";
        }
    }
}
