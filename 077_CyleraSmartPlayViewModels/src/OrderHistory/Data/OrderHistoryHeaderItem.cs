namespace Cylera.Smart.Play.ViewModels.OrderHistory.Data
{
    /// <summary>
    /// Order History Header Item.
    /// </summary>
    public class OrderHistoryHeaderItem : OrderHistoryItem
    {
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cylera.Smart.Play.ViewModels.OrderHistory.Data.OrderHistoryHeaderItem"/> class.
        /// </summary>
        /// <param name="title">Title.</param>
        public OrderHistoryHeaderItem(string title)
        {
            // Titles split the list into the active and past sections.
            Title = title;
        }
    }
}
