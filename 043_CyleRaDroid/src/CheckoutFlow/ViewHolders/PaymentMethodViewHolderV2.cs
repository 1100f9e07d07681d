using Android.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    /// <summary>
    /// The payment method row of the course app's checkout lists (tee time, gift certificate):
    /// the library row with its title, subtexts and payment icon on the app's own layouts.
    /// </summary>
    public class PaymentMethodViewHolderV2 : PaymentMethodViewHolder
    {
        public PaymentMethodViewHolderV2(View view) : base(view)
        {
        }
    }
}
