/*
 * Binds a saved credit card row in a wallet list and turns taps into select, edit and delete
 * events that carry the bound CreditCard. A tap on the row, or the set-primary menu item, raises
 * OnSelectEvent. The context-menu button opens a popup whose item clicks this holder handles as
 * its own listener. The selected indicator's visibility is the only selection state, and
 * IsSelected reads it back to choose which menu to inflate.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class WalletCreditCardViewHolder : RecyclerView.ViewHolder, ICreditCardItemView, PopupMenu.IOnMenuItemClickListener
    {
        /// <summary>
        /// Should be set before any event can fire, since each event's arguments wrap this value at
        /// the moment of the tap.
        /// </summary>
        public CreditCardPaymentOption CreditCard { get; set; }

        readonly TextView PaymentView;
        readonly TextView ExpirationView;
        readonly TextView ExpiredView;
        readonly View CheckImage;

        /// <summary>
        /// These are public delegate fields rather than events, so callers assign them directly.
        /// They are invoked with a null sender.
        /// </summary>
        public EventHandler<CreditCardPaymentOptionEventArgs> OnSelectEvent;
        public EventHandler<CreditCardPaymentOptionEventArgs> OnDeleteEvent;
        public EventHandler<CreditCardPaymentOptionEventArgs> OnEditEvent;

        public WalletCreditCardViewHolder(View view) : base(view)
        {
            {
                this.PaymentView = view.FindViewById<TextView>(Resource.Id.payment);
                ExpirationView = view.FindViewById<TextView>(Resource.Id.expiration);
                ExpiredView = view.FindViewById<TextView>(Resource.Id.expired);

                CheckImage = view.FindViewById(Resource.Id.selected_indicator);
                view.Click += (b, e) =>
                {
                    TriggerOnSelect();
                };
                var contextMenu = view.FindViewById(Resource.Id.context_menu);

                // A new popup is built on each tap, so the menu always matches the card's current
                // selected state.
                contextMenu.Click += (b, e) =>
                {
                    var menu = new PopupMenu(view.Context, contextMenu);
                    var inflater = menu.MenuInflater;
                    var resId = IsSelected ? Resource.Menu.wallet_credit_card_default_item : Resource.Menu.wallet_credit_card_item;
                    inflater.Inflate(resId, menu.Menu);
                    menu.SetOnMenuItemClickListener(this);
                    menu.Show();
                };
            }
        }

        protected CreditCardPaymentOptionEventArgs GetEventArgs() => new CreditCardPaymentOptionEventArgs(CreditCard);

        protected void TriggerOnSelect()
        {
            OnSelectEvent?.Invoke(null, GetEventArgs());
        }

        /// <summary>
        /// Returning true marks the item as handled. Unknown ids return false, so the menu treats
        /// them as unhandled.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem menuItem)
        {
            var itemId = menuItem.ItemId;
            if (itemId == Resource.Id.action_set_primary)
            {
                // Set-primary reuses the same path as a row tap, so listeners see one select event
                // either way.
                TriggerOnSelect();
                return true;
            }
            else if (itemId == Resource.Id.action_edit)
            {
                OnEditEvent?.Invoke(null, GetEventArgs());
                return true;
            }
            else if (itemId == Resource.Id.action_delete)
            {
                OnDeleteEvent?.Invoke(null, GetEventArgs());
                return true;
            }

            return false;
        }

        public CreditCardType CreditCardType
        {
            set
            {
                var resId = PaymentImageUtil.GetCreditCardDrawableResId(value);
                // The card brand drawable goes at the start of the text, and 0 for the other sides
                // leaves them empty. A resource id of 0 shows no brand icon.
                this.PaymentView.SetCompoundDrawablesWithIntrinsicBounds(resId, 0, 0, 0);
            }
        }

        public string CreditCardLastFour
        {
            set => this.PaymentView.Text = value;
        }

        public string Expiration
        {
            set => ExpirationView.Text = value;
        }

        public string IsExpiredText
        {
            set => ExpiredView.Text = value;
        }

        public bool IsSelected
        {
            // Selection lives only in the indicator's visibility, so the getter and setter agree
            // without a backing field.
            get => CheckImage.Visibility == ViewStates.Visible;
            set => CheckImage.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
