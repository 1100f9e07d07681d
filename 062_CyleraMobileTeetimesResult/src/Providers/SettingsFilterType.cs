namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// There are no explicit values, so members are numbered from 0 in order. Inserting or
    /// reordering members renumbers every later one.
    /// </summary>
    public enum SettingsFilterType
    {
        ResetAll,
        ResetLocation,
        ResetActiveSearch,
        ResetFilters,
        Location,
        ActiveSearchDate,
        Players,
        CartIncluded,
        HotDealsOnly,
        PrivateCoursesOnly,
        MinPrice,
        MaxPrice,
        MinHour,
        MaxHour,
        Sorting,
        DistanceInMiles,
        NumberOfHoles,
        MediaOn,
        PromotedCampaignsOnly,
        // The location point alone (no event), which the course app resets apart from Location.
        LocationLatLon,
        // Names the course app's filter provider and screens use for the members above.
        All = ResetAll,
        ActiveSearch = ResetActiveSearch,
        Filters = ResetFilters,
        NumberOfPlayers = Players
    }
}
