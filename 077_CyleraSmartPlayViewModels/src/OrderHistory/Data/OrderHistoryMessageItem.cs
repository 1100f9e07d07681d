namespace Cylera.Smart.Play.ViewModels.OrderHistory.Data
{
    /// <summary>
    /// Order History Message Item.
    /// </summary>
    public class OrderHistoryMessageItem : OrderHistoryItem
    {
        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cylera.Smart.Play.ViewModels.OrderHistory.Data.OrderHistoryMessageItem"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        public OrderHistoryMessageItem(string message)
        {
            // The message is shown in place of rows when a section has no orders.
            Message = message;
        }
    }
}
