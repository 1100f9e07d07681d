using System;

namespace Cylera.Smart.Play.ViewModels.OrderHistory.Data
{
    /// <summary>
    /// Order History Cell Item.
    /// </summary>
    public class OrderHistoryCellItem : OrderHistoryItem
    {
        /// <summary>
        /// For internal view models only so the view models can handle their own cells properties state
        /// and management.
        /// </summary>
        protected Action TouchAction { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cylera.Smart.Play.ViewModels.OrderHistory.Data.OrderHistoryCellItem"/> class.
        /// </summary>
        public OrderHistoryCellItem(
            string orderId,
            string orderNumber,
            string formattedDate,
            string time,
            string status,
            bool isActive,
            Action touchAction)
        {
            // All values arrive already formatted, so the cell only binds them as they are.
            OrderID = orderId;
            OrderNumber = orderNumber;
            FormattedDate = formattedDate;
            Time = time;
            Status = status;
            // Marks whether the row comes from the active section or the past one.
            IsActive = isActive;
            TouchAction = touchAction;
        }

        /// <summary>
        /// Gets or sets the order id.
        /// </summary>
        /// <value>The order id.</value>
        public string OrderID { get; set; }

        /// <summary>
        /// Gets or sets the order number.
        /// </summary>
        /// <value>The order number.</value>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the formatted date.
        /// </summary>
        /// <value>The formatted date.</value>
        public string FormattedDate { get; set; }

        /// <summary>
        /// Gets or sets the time.
        /// </summary>
        /// <value>The time.</value>
        public string Time { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Cylera.Smart.Play.ViewModels.OrderHistory.Data.OrderHistoryCellItem"/> is active.
        /// </summary>
        /// <value><c>true</c> if is active; otherwise, <c>false</c>.</value>
        public bool IsActive { get; set; }

        /// <summary>
        /// Called by the view on tap. A null action leaves the row inert, and double-tap protection
        /// is up to the action.
        /// </summary>
        public virtual void TouchOrder()
        {
            TouchAction?.Invoke();
        }
    }
}
