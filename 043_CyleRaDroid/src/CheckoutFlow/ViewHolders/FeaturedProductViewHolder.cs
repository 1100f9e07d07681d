/*
 * Shows one cart product row with its name, formatted price and a quantity stepper, and edits the
 * bound CartProduct's Quantity in place when the controls are tapped. SetUi binds an item and
 * redraws the row; the three click handlers, wired once in the constructor, then change Quantity
 * and refresh the count text. At zero only an add label shows, inside a stroked white card; above
 * zero the minus, plus and count show on a filled card. Views are looked up by id on every
 * property access rather than cached.
 */
using System;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Business.OnlineStore.ViewModels;
using CyleRa.Checkout.Service.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Google.Android.Material.Card;

namespace CyleRa.Droid.CheckoutFlow.ViewHolders
{
    public class FeaturedProductViewHolder : RecyclerView.ViewHolder
    {
        public CartProduct Item { get; private set; }

        TextView name => ItemView.FindViewById<TextView>(Droid.Resource.Id.item_type_name);
        TextView amount => ItemView.FindViewById<TextView>(Droid.Resource.Id.item_type_amount);
        TextView addLabel => ItemView.FindViewById<TextView>(Droid.Resource.Id.item_type_add_label);
        ImageView removeButton => ItemView.FindViewById<ImageView>(Droid.Resource.Id.item_type_remove_button);
        ImageView addButton => ItemView.FindViewById<ImageView>(Droid.Resource.Id.item_type_add_button);
        TextView quantity => ItemView.FindViewById<TextView>(Droid.Resource.Id.item_type_product_quantity);
        MaterialCardView counterCardView => ItemView.FindViewById<MaterialCardView>(Droid.Resource.Id.counterCardView);

        public FeaturedProductViewHolder(View itemView) : base(itemView)
        {
            addLabel.Click += AddFirstProduct;
            removeButton.Click += ReduceProductQuantity;
            addButton.Click += AddProductQuantity;
            name.SetDarkishStyle();
            amount.SetDarkishStyle();
            addLabel.SetPrimaryStyle();
            counterCardView.StrokeColor = (int)DroidColors.ControlNormalSecondary;
        }

        internal void SetUi(CartProduct featuredProduct)
        {
            Item = featuredProduct;
            name.Text = Item.Name;
            amount.Text = OnlineStoreUtils.FormatMoney(Item.TagPrice);
            quantity.Text = Item.Quantity.ToString();
            UpdateControls();
        }

        void UpdateControls()
        {
            // If Item is null the comparison is false, so the row draws in the selected state.
            var notSelected = Item?.Quantity == 0;
            addButton.Visibility = notSelected ? ViewStates.Invisible : ViewStates.Visible;
            removeButton.Visibility = notSelected ? ViewStates.Invisible : ViewStates.Visible;
            addLabel.Visibility = notSelected ? ViewStates.Visible : ViewStates.Gone;
            quantity.Visibility = notSelected ? ViewStates.Gone : ViewStates.Visible;
            if (notSelected)
            {
                counterCardView.StrokeWidth = 2;
                counterCardView.SetCardBackgroundColor(Color.White);
            }
            else
            {
                counterCardView.StrokeWidth = 0;
                counterCardView.SetCardBackgroundColor(DroidColors.ControlNormalSecondary);
            }
        }

        /// <summary>
        /// Acts only from zero: tapping the label moves the quantity from 0 to 1 and switches the
        /// row to the stepper layout.
        /// </summary>
        protected virtual void AddFirstProduct(object sender, EventArgs e)
        {
            if (Item.Quantity == 0)
            {
                Item.Quantity++;
                quantity.Text = Item.Quantity.ToString();
                UpdateControls();
            }
        }

        protected virtual void AddProductQuantity(object sender, EventArgs e)
        {
            // Caps quantity at 20; a tap at 20 is ignored and the text stays the same.
            if (Item.Quantity < 20)
            {
                Item.Quantity++;
                quantity.Text = Item.Quantity.ToString();
            }
        }

        protected virtual void ReduceProductQuantity(object sender, EventArgs e)
        {
            // Going from 1 to 0 redraws the row back to the add-label layout; other decrements
            // only update the count, since no visibility changes.
            if (Item.Quantity > 0)
            {
                Item.Quantity--;
                quantity.Text = Item.Quantity.ToString();
                if (Item.Quantity == 0)
                {
                    UpdateControls();
                }
            }
        }
    }
}
