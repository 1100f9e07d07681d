/*
 * Caches the row's terms-and-conditions TextView, found by id, for the adapter to fill.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TermsAndCondViewHolder : RecyclerView.ViewHolder
    {
        public TextView TermsCondCopy;
        
        public TermsAndCondViewHolder(View view) : base(view)
        {
            TermsCondCopy = view.FindViewById<TextView>(Resource.Id.terms_cond_string);
        }
    }
}
