namespace CyleRa.Business.QuickLinks
{
    /// <summary>
    /// The screens quick links can be placed on.
    /// </summary>
    public enum QuickLinkLocations
    {
        Checkout_Success,
        CourseDetails,
        CourseFilters,
        FrontCarouselAfterFirstElement,
        GeoMap,
        GeoSearchAndMapFilters,
        MoreMenu,
        ReservationConfirmation,
        Rewards
    }
}
