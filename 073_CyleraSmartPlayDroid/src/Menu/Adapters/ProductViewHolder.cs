/*
 * Shows one product row with its name, cart quantity, and either a price or an arrow depending on
 * the item's subtype, and passes taps to the bound item.
 */
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Products.Data;
using Android.Widget;
using Android.Views;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class ProductViewHolder : RecyclerView.ViewHolder
    {
        protected BaseProductItem item;

        /// <summary>
        /// Each of these lookups runs again on every access; none is cached.
        /// </summary>
        protected TextView name => ItemView.FindViewById<TextView>(Resource.Id.name);
        
        protected TextView price => ItemView.FindViewById<TextView>(Resource.Id.price);

        protected TextView quantity => ItemView.FindViewById<TextView>(Resource.Id.cart_quantity);

        protected ImageView arrow => ItemView.FindViewById<ImageView>(Resource.Id.arrow);

        public ProductViewHolder(View itemView) : base(itemView)
        {
            // Reads the field when clicked, so a rebound holder forwards taps to its current item;
            // an unbound one does nothing.
            itemView.Click += (e, l) => { item?.TouchProductItem(); };
        }

        public void SetUi(BaseProductItem item)
        {
            this.item = item;
            name.Text = item.Name;
            // Only a positive quantity is shown, e.g. 3 reads "3 IN CART". Zero or less hides the
            // label and frees its space.
            if (item.Quantity > 0)
            {
                quantity.Visibility = ViewStates.Visible;
                quantity.Text = $"{item.Quantity} IN CART";
            }
            else
            {
                quantity.Visibility = ViewStates.Gone;
            }
            
            // A ProductItem shows its price without an arrow, and a ProductItemParent shows an
            // arrow without a price. Any other subtype leaves both views as the previous binding
            // set them.
            if (item is ProductItem)
            {
                price.Visibility = ViewStates.Visible;
                price.Text = (item as ProductItem).Price.ToString();
                arrow.Visibility = ViewStates.Gone;
            }
            else if (item is ProductItemParent)
            {
                arrow.Visibility = ViewStates.Visible;
                price.Visibility = ViewStates.Gone;
            }
        }
    }
}
