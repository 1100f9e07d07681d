/*
 * Shows an expanded list of tee-time rows, error rows and loading rows in a RecyclerView.
 * GetItemViewType returns a layout resource id as the view type, OnCreateViewHolder inflates that
 * layout and picks the holder class, and OnBindViewHolder gives the item to that holder. Each
 * holder subscribes to its click events once and keeps the current item in a field, so a recycled
 * holder's clicks reach whichever item it was last bound to.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.ViewModels;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class ExpandedTeetimesResultsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list must be assigned before the adapter is used, because ItemCount reads it with no
        /// null check.
        /// </summary>
        public IList<BaseTeetimeExpandedItem> items;

        public ExpandedTeetimesResultsAdapter()
        {
        }

        public override int ItemCount => items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The casts below match because GetItemViewType chose the holder class from the same
            // item; loading items are bound to nothing.
            BaseTeetimeExpandedItem baseItem = items[position];

            if (baseItem is TeetimeExpandedItem item)
            {
                ExpandedTeeTimeItemViewHolder vholder = (ExpandedTeeTimeItemViewHolder)holder;
                vholder.SetUi(item);
            }

            if (baseItem is TeetimeExpandedErrorItem errorItem)
            {
                ExpandedErrorViewHolder vholder = (ExpandedErrorViewHolder)holder;
                vholder.SetUi(errorItem);
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is the layout id itself, so it can be inflated directly.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.layout_expanded_error)
            {
                return new ExpandedErrorViewHolder(view);
            }
            if (viewType == Resource.Layout.layout_expanded_teetime_result_item)
            {
                return new ExpandedTeeTimeItemViewHolder(view);
            }
            else
            {
                // Any other view type, in practice the loading layout, gets a holder with no
                // behaviour.
                return new ExpandedLoadingViewHolder(view);
            }
        }

        public override int GetItemViewType(int position)
        {
            // Error items are tested first and tee-time items second; anything else falls through
            // to the loading layout.
            if (items[position] is TeetimeExpandedErrorItem)
            {
                return Resource.Layout.layout_expanded_error;
            }
            if (items[position] is TeetimeExpandedItem)
            {
                return Resource.Layout.layout_expanded_teetime_result_item;
            }
            else
            {
                return Resource.Layout.layout_expanded_loading;
            }
        }
    }

    public class ExpandedTeeTimeItemViewHolder : RecyclerView.ViewHolder
    {
        protected TeetimeExpandedItem item;
        protected bool isInitialized;

        public TextView PriceTextView => ItemView?.FindViewById<TextView>(Resource.Id.expanded_price_textview);
        public TextView MultiRateTextView => ItemView?.FindViewById<TextView>(Resource.Id.expanded_multirate_textview);
        public TextView TimeTextView => ItemView?.FindViewById<TextView>(Resource.Id.expanded_time_textview);
        public TextView PlayerCountTextView => ItemView?.FindViewById<TextView>(Resource.Id.expanded_players_count_textview);
        public ImageView Hole9Image => ItemView?.FindViewById<ImageView>(Resource.Id.expanded_hole_9_imageview);
        public ImageView Hole18Image => ItemView?.FindViewById<ImageView>(Resource.Id.expanded_hole_18_imageview);
        public ImageView CartImage => ItemView?.FindViewById<ImageView>(Resource.Id.expanded_cart_imageview);
        public ImageView DealTagImage => ItemView?.FindViewById<ImageView>(Resource.Id.expanded_elrelix_deal_tag_imageView);
        public Button BuyButton => ItemView?.FindViewById<Button>(Resource.Id.expanded_buy_button);
        public View BorderCardView => ItemView?.FindViewById(Resource.Id.expanded_border_cardView);

        /// <summary>
        /// The color is looked up from the item view's context on each read.
        /// </summary>
        protected int DealColorInt => AndroidX.Core.Content.ContextCompat.GetColor(ItemView.Context, Resource.Color.hot_deals_orange);

        public ExpandedTeeTimeItemViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(TeetimeExpandedItem item)
        {
            this.item = item;
            // Runs before the fields are set, so the click handler is attached once per holder,
            // not on every bind.
            InitializeIfNeeded();

            PriceTextView.Text = item.PriceFormated;
            // Holders are recycled, so each visibility is set in both directions on every bind.
            MultiRateTextView.Visibility = item.IsMultiRate ? ViewStates.Visible : ViewStates.Gone;
            MultiRateTextView.Text = item.MultiRateText;
            TimeTextView.Text = item.TimeFormated;
            PlayerCountTextView.Text = item.PlayerCountFormated;
            Hole9Image.Visibility = item.HasNineHoles ? ViewStates.Visible : ViewStates.Gone;
            Hole18Image.Visibility = item.HasEighteenHoles ? ViewStates.Visible : ViewStates.Gone;

            // Both cart-only and cart-or-walking rates show the transport icon; Cart uses ic_cart
            // and CartOrWalking uses ic_walking.
            var isCart = item.TransportationType == CyleRa.Mobile.Models.DataContracts.TeeTimeRateTransportationType.Cart ||
                item.TransportationType == CyleRa.Mobile.Models.DataContracts.TeeTimeRateTransportationType.CartOrWalking;

            CartImage.Visibility = isCart ? ViewStates.Visible : ViewStates.Gone;
            if (isCart)
            {
                var iconId = item.TransportationType switch
                {
                    CyleRa.Mobile.Models.DataContracts.TeeTimeRateTransportationType.Cart => Resource.Drawable.ic_cart,
                    CyleRa.Mobile.Models.DataContracts.TeeTimeRateTransportationType.CartOrWalking => Resource.Drawable.ic_walking,
                    _ => default(int?),
                };
                if (iconId != null)
                {
                    CartImage.SetImageResource(iconId.Value);
                }
            }

            DealTagImage.Visibility = item.IsHotDeal ? ViewStates.Visible : ViewStates.Gone;

            // Hot deals and pay-now deals both get the deal border, while only hot deals show the
            // tag image.
            if (item.IsHotDeal || item.IsPayNowDeal)
            {
                BorderCardView.SetBackgroundResource(Resource.Drawable.shape_deal_border_round_corners);
            }
            else
            {
                BorderCardView.SetBackgroundResource(Resource.Drawable.shape_gray_border_round_corners);
            }

            // The buy button is hidden on every bind in this holder.
            BuyButton.Visibility = ViewStates.Gone;
        }

        protected virtual void InitializeIfNeeded()
        {
            if (!isInitialized)
            {
                isInitialized = true;
                BorderCardView.Click += OnClick;
            }
        }

        protected virtual void OnClick(object sender, System.EventArgs e)
        {
            // The item is read when the click happens, so it is the one most recently passed to
            // SetUi.
            item?.OnClick();
        }
    }

    public class ExpandedLoadingViewHolder : RecyclerView.ViewHolder
    {
        public ExpandedLoadingViewHolder(View itemView) : base(itemView)
        {
        }
    }

    public class ExpandedErrorViewHolder : RecyclerView.ViewHolder
    {
        protected bool isInitialized;
        protected TeetimeExpandedErrorItem item;

        public TextView ErrorTextView => ItemView?.FindViewById<TextView>(Resource.Id.expanded_error_textView);
        public Button ErrorButton => ItemView?.FindViewById<Button>(Resource.Id.expanded_error_button);

        public ExpandedErrorViewHolder(View itemView) : base(itemView)
        {
            isInitialized = false;
        }

        internal void SetUi(TeetimeExpandedErrorItem item)
        {
            this.item = item;
            if (!isInitialized)
            {
                Initialize();
                isInitialized = true;
            }

            ErrorTextView.Text = item.ErrorMessage;
            // The button is first reset to hidden, so a recycled holder that last showed a retry
            // item does not keep its button.
            ErrorButton.Visibility = ViewStates.Gone;

            if (item is TeetimeExpandedErrorRetryItem retryItem)
            {
                ErrorButton.Visibility = ViewStates.Visible;
                ErrorButton.Text = retryItem.ErrorBtnText;
            }
        }

        protected virtual void Initialize()
        {
            // Only retry items respond; for other error items the cast gives null and the click
            // does nothing.
            ErrorButton.Click += delegate
           {
               (item as TeetimeExpandedErrorRetryItem)?.OnClick();
           };
        }
    }
}
