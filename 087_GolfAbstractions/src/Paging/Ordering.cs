namespace Golf.Abstractions.Paging
{
    /// <summary>
    /// One sort instruction; Property is a name string and is not checked here.
    /// </summary>
    public sealed class Ordering
    {
        /// <summary>
        /// Gets or sets the sort direction of the order.
        /// </summary>
        public SortDirection SortDirection { get; set; }

        /// <summary>
        /// Gets or sets the property on which to sort.
        /// </summary>
        public string Property { get; set; }
    }
}
