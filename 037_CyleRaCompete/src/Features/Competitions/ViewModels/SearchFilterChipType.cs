namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// The filter chips of the competition search.
    /// </summary>
    public enum SearchFilterChipType
    {
        Distance,
        SortBy,
        PriceRange,
        DateRange,
        RoundType
    }
}
