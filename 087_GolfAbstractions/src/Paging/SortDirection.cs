namespace Golf.Abstractions.Paging
{
    public enum SortDirection
    {
        Asc,
        Desc
    }
}
