/*
 * List row holder that only wraps its view and binds no data.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;


namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class AdWebViewHolder : RecyclerView.ViewHolder
    {
        public AdWebViewHolder(View view) : base(view)
        {
        }
    }
}
