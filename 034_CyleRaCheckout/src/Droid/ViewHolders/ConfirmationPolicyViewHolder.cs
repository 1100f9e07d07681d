/*
 * Row wrapping one TextView whose press, raised by the SingleActionViewHolder base, is re-raised
 * as OnPolicyPressEvent carrying whichever PolicyItem is assigned at that moment.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ConfirmationPolicyViewHolder : SingleActionViewHolder<TextView>
    {
        public EventHandler<PolicyItemEventArgs> OnPolicyPressEvent;

        public PolicyItem PolicyItem { get; set; }

        public ConfirmationPolicyViewHolder(TextView view) : base(view)
        {
            base.OnPress += (b, e) =>
            {
                // The sender is null, so listeners identify the row only through the event's
                // PolicyItem.
                OnPolicyPressEvent?.Invoke(null, new PolicyItemEventArgs(PolicyItem));
            };
        }
    }
}
