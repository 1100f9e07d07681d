/*
 * Shows a policy row with a title and details; setting Item turns the policy's HTML details into
 * plain text.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PolicyViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView TitleView;
        private readonly TextView DetailsView;

        public PolicyViewHolder(View view) : base(view)
        {
            TitleView = view.FindViewById<TextView>(Resource.Id.title);
            DetailsView = view.FindViewById<TextView>(Resource.Id.description);
        }

        public string Title
        {
            set => TitleView.Text = value;
        }

        public string Details
        {
            set => DetailsView.Text = value;
        }

        public PolicyItem Item
        {
            // Null details, or HTML that yields null, show "-".
            set => Details = UIUtil.FromHtml(value?.Details)?.ToString() ?? "-";
        }
    }
}
