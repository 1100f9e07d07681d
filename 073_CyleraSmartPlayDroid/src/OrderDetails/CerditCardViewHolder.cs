/*
 * Shows one payment card row with the last four characters of the card number, the charged amount,
 * and a brand icon chosen from the card type. The type is compared against four brand names, and
 * any other value gets a default icon.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;
namespace Cylera.Smart.Play.Droid.OrderDetails
{
  public class CerditCardViewHolder : RecyclerView.ViewHolder
  {
    CreditCardItem item;
    ImageView image => ItemView.FindViewById<ImageView>(Resource.Id.image);
    TextView number => ItemView.FindViewById<TextView>(Resource.Id.number);
    TextView amount => ItemView.FindViewById<TextView>(Resource.Id.amount);

    public CerditCardViewHolder(View itemView) : base(itemView)
    {
    }

    internal void SetUi(CreditCardItem creditCardItem)
    {
      item = creditCardItem;
      // Number must hold at least four characters, or Substring gets a negative start index.
      number.Text = item.Number.Substring(item.Number.Length - 4);
      amount.Text = item.Amount.ToString();
      // Ordinal ignore-case matching means "VISA" or "visa" also selects the Visa icon, and Type
      // must be non-null for Equals to be called on it.
      if (item.Type.Equals("Visa", System.StringComparison.OrdinalIgnoreCase))
      {
        image.SetImageResource(Resource.Drawable.ic_card_visa);
      }
      else if (item.Type.Equals("MasterCard", System.StringComparison.OrdinalIgnoreCase))
      {
        image.SetImageResource(Resource.Drawable.ic_card_master);
      }
      else if (item.Type.Equals("American Express", System.StringComparison.OrdinalIgnoreCase))
      {
        image.SetImageResource(Resource.Drawable.ic_card_amex);
      }
      else if (item.Type.Equals("Discover", System.StringComparison.OrdinalIgnoreCase))
      {
        image.SetImageResource(Resource.Drawable.ic_card_discovery);
      }
      else
      {
        image.SetImageResource(Resource.Drawable.ic_card_default);
      }
    }
  }
}
