/*
 * Card row holder that raises OnPress with its action key when tapped, and it can be tapped only
 * while it has a key.
 */
using Android.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;

using System;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class SingleItemCardViewViewHolder : RecyclerView.ViewHolder, ISingleActionView
    {
        protected TextView CardViewText => ItemView?.FindViewById<TextView>(Resource.Id.cardViewText);

        public SingleItemCardViewViewHolder(View view) : base(view)
        {
        }

        protected virtual void OnViewPress(object sender, EventArgs args)
        { 
            // Sender is null; the arguments carry the key current at tap time.
            OnPress?.Invoke(null, new StringEventArgs(ActionKey));
        }

        public virtual void SetText(string text)
        {
            CardViewText.Text = text;
        }

        public virtual event EventHandler<StringEventArgs> OnPress;

        protected string actionKey;
        public virtual string ActionKey
        {
            get
            {
                return actionKey;
            }
            set
            {
                // Removing the handler first keeps repeated sets from stacking handlers; a null or
                // empty key leaves the row with no click handler.
                ItemView.Click -= OnViewPress;
                actionKey = value;
                if (!string.IsNullOrEmpty(value))
                {
                    ItemView.Click += OnViewPress;
                }
            }
        }
        public virtual string ActionText { get; set; }
    }
}
