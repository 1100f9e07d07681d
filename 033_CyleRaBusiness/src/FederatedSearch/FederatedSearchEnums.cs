namespace CyleRa.Business.FederatedSearch
{
    /// <summary>
    /// What a search result stands for.
    /// </summary>
    public enum FederatedSearchResultType
    {
        Course,
        Location
    }

    /// <summary>
    /// The section of the result list an item is shown in, as the search service numbers it.
    /// </summary>
    public enum FederatedSearchSectionType
    {
    }
}
