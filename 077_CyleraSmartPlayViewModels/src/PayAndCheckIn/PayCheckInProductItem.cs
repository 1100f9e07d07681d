/*
 * A product entry that reuses the header's Title and reports add taps back through a callback.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInProductItem : PayCheckInHeaderItem
    {
        public int Quantity { get; set; } = 0;

        public string Price { get; set; }

        public string Id { get; set; }

        public string ImageUrl { get; set; }

        internal Action<PayCheckInProductItem> Action { get; set; }

        /// <summary>
        /// Passes this item itself to the callback so one handler can serve many products; does
        /// nothing when no callback is set.
        /// </summary>
        public virtual void OnAddClick()
        {
            Action?.Invoke(this);
        }
    }
}
