/*
 * Lists products in a RecyclerView and picks each row's layout from the item: checkout items use
 * the checkout layout, while other products and parent items use the regular product layout. The
 * layout resource id doubles as the view type, and OnCreateViewHolder inflates it and maps it to a
 * holder. CheckoutProductViewHolder shows the line total. A tap on the row opens the product, and
 * the swipe menu's right action clears it from the cart.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Teldazo.Smrv;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.ViewModels.Products.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using GFile=Java.IO.File;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class ProductAdapter : RecyclerView.Adapter
    {
        public IList<BaseProductItem> Items { get; }
        public ProductAdapter(IList<BaseProductItem> items)
        {
            Items = items;
        }
        /// <summary>
        /// A null list is treated as empty.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ProductViewHolder receives the item as a BaseProductItem, so it covers both products
            // and parents; the checkout holder needs a ProductItem.
            var baseProductItem = Items[position];
            if (holder is ProductViewHolder)
            {
                ProductViewHolder productViewHolder = holder as ProductViewHolder;
                productViewHolder.SetUi(baseProductItem);
            }
            else if (holder is CheckoutProductViewHolder)
            {
                CheckoutProductViewHolder productViewHolder = holder as CheckoutProductViewHolder;
                productViewHolder.SetUi(baseProductItem as ProductItem);
            }
            else
            {
                throw new System.TypeLoadException("Unnespected type:" + baseProductItem?.GetType()?.FullName);
            }

        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_product_item)
            {
                return new ProductViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_checkout_product_item)
            {
                return new CheckoutProductViewHolder(itemView);
            }
            else throw new System.TypeLoadException($"Unnespected layout: {itemView}");
        }

        /// <summary>
        /// Example: a ProductItem with IsCheckoutItem true maps to layout_checkout_product_item.
        /// With it false, or for a ProductItemParent, the row uses layout_product_item.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (Items[position] is ProductItem)
            {
                if (!(Items[position] as ProductItem).IsCheckoutItem)
                {
                    return Resource.Layout.layout_product_item;
                }
                else
                {
                    return Resource.Layout.layout_checkout_product_item;
                }

            }
            else if (Items[position] is ProductItemParent)
            {
                return Resource.Layout.layout_product_item;
            }
            else throw new System.TypeLoadException("Unnespected type:" + Items[position]?.GetType()?.FullName);
        }
    }
    
    public class CheckoutProductViewHolder : RecyclerView.ViewHolder
    {
        protected ProductItem item;
        protected TextView name => ItemView.FindViewById<TextView>(Resource.Id.name);
        protected TextView price => ItemView.FindViewById<TextView>(Resource.Id.price);
        protected TextView quantity => ItemView.FindViewById<TextView>(Resource.Id.quantity);
        protected ImageView modify => ItemView.FindViewById<ImageView>(Resource.Id.modify_img);
        protected TextView modifyText => ItemView.FindViewById<TextView>(Resource.Id.modify_text);
        protected SwipeHorizontalMenuLayout swipeLayout => ItemView.FindViewById<SwipeHorizontalMenuLayout>(Resource.Id.sml);
        protected ConstraintLayout rightAction => ItemView.FindViewById<ConstraintLayout>(Resource.Id.smMenuViewRight);
        /// <summary>
        /// Both handlers read the item field when clicked, so a recycled holder acts on the product
        /// bound last, and a tap before any binding does nothing.
        /// </summary>
        public CheckoutProductViewHolder(View itemView) : base(itemView)
        {
            rightAction.Click += (e, l) =>
            {
                item?.RemoveAllFromCart();
            };
            
            itemView.Click += (e, l) =>
            {
                item?.TouchProductItem();
            };
        }
        
        public void SetUi(ProductItem item)
        {
            this.item = item;
            name.Text = item.Name;
            // The total is price times quantity: a price of 2.5 with a quantity of 3 shows 7.5 and
            // the text (3 x 2.5).
            var total = (item.Price * item.Quantity);
            price.Text = total.ToString();
            quantity.Text = $"({item.Quantity} x {item.Price.ToString()})";

            modifyText.Text = CommonText.ModifyLabel;
            // Swiping is switched on again at every bind.
            swipeLayout.SwipeEnable = true;
        }
    }
}
