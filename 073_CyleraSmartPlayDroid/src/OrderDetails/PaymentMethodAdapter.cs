/*
 * Binds an order's payment list to a RecyclerView and picks a layout for each item: credit-card
 * items get the credit-card layout and CerditCardViewHolder, and every other payment item gets the
 * base layout and BasePaymentViewHolder. The layout resource id doubles as the view type, so
 * GetItemViewType, OnCreateViewHolder and OnBindViewHolder must all agree on the same type checks.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;
using System.Collections.Generic;
using Android.Content;
using Android.Text;

namespace Cylera.Smart.Play.Droid.OrderDetails
{
    public class PaymentMethodAdapter : RecyclerView.Adapter
    {
        IList<BasePaymentItem> items;

        public PaymentMethodAdapter(IList<BasePaymentItem> paymentMethodList)
        {
            this.items = paymentMethodList;
        }


        public override int ItemCount
        {
            get
            {
                // A null list counts as empty instead of failing.
                return items?.Count ?? 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {

            var item = items[position];
            // Credit cards are tested first because, coming from this list, they are also
            // BasePaymentItem values and would otherwise fall into the base branch.
            if (item is CreditCardItem)
            {
                var cerditCardViewHolder = holder as CerditCardViewHolder;
                cerditCardViewHolder.SetUi(item as CreditCardItem);
            }
            else if (item is BasePaymentItem)
            {
                var header = holder as BasePaymentViewHolder;
                header.SetUi(item);
            }

            else
            {
                // Every non-null element of this list is a BasePaymentItem, so only a null entry
                // reaches this throw.
                throw new TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);

            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is a layout resource id returned by GetItemViewType, so it is inflated
            // directly.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_smart_play_payment_credit_card_item)
            {
                return new CerditCardViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_smart_play_payment_base_item)
            {
                return new BasePaymentViewHolder(itemView);
            }
            else
                throw new TypeLoadException($"Unnespected layout: {itemView}");

        }

        public override int GetItemViewType(int position)
        {
            var item = items[position];
            if (item is CreditCardItem)
            {
                return Resource.Layout.layout_smart_play_payment_credit_card_item;
            }
            else if (item is BasePaymentItem)
            {
                return Resource.Layout.layout_smart_play_payment_base_item;
            }
            else
                throw new TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);

        }
    }

    /// <summary>
    /// Shows a payment method's name and its amount as plain text; both views are looked up on each
    /// access rather than cached.
    /// </summary>
    public class BasePaymentViewHolder : RecyclerView.ViewHolder
    {
        BasePaymentItem item;

        TextView name
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.name);
            }
        }

        TextView amount
        {
            get
            {
                return ItemView.FindViewById<TextView>(Resource.Id.amount);
            }
        }

        public BasePaymentViewHolder(View itemView) : base(itemView)
        {

        }

        internal void SetUi(BasePaymentItem basePaymentItem)
        {
            this.item = basePaymentItem;
            this.name.Text = item.Method;
            this.amount.Text = item.Amount.ToString();
        }
    }
}
