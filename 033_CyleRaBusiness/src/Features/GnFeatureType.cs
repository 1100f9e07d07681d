namespace CyleRa.Business.Features
{
    /// <summary>
    /// The app's features (tabs, menu items, screens). Configuration names them by these names.
    /// </summary>
    public enum GnFeatureType
    {
        None,
        About,
        Advertisement,
        Debug,
        ElreLixRewards,
        FacilitySearch,
        Favorites,
        FindFriends,
        Friends,
        FriendsList,
        GiftCertificates,
        GnPayPillSummary,
        GnVip,
        GpReferrals,
        Gps,
        Home,
        Inbox,
        Invites,
        ManagePayments,
        Memberships,
        NoTeeTimesReservationsUpsell,
        OnlineStore,
        Reservations,
        Rewards,
        Search,
        SmartPlayEvriVik,
        SmartPlayOrders,
        SolviTro,
        SolviTroPrefCenter,
        TeeTimeConfirmationUpsell,
        TeeTimes,
        UrlMoreItem,
        UserMemberships
    }
}
