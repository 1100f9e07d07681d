/*
 * Fills one product row with the item's name, its line total and a breakdown of quantity times
 * unit price.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.ViewModels.Products.Data;

namespace Cylera.Smart.Play.Droid.OrderDetails.Adapters
{
  public class ProductOrderDetailViewHolder: RecyclerView.ViewHolder
  {
    protected ProductItem item;
    /// <summary>
    /// Each of these properties looks up its TextView again on every access rather than caching it.
    /// </summary>
    protected TextView name => ItemView.FindViewById<TextView>(Resource.Id.name);
    protected TextView price => ItemView.FindViewById<TextView>(Resource.Id.price);
    protected TextView quantity => ItemView.FindViewById<TextView>(Resource.Id.quantity);
    
    public ProductOrderDetailViewHolder(View itemView) : base(itemView)
    {
    }

    public void SetUi(ProductItem item)
    {
      this.item = item;
      name.Text = item.Name;
      // The line total is the unit price times the quantity; for example, quantity 3 at 2.50 each
      // gives a total of 7.50.
      Money total = item.Price * item.Quantity;
      price.Text = total.ToString(); ;
      quantity.Text = $"({item.Quantity} x {item.Price.ToString()})";
    }
  }
}
