/*
 * Binds one row of a partner search list, showing either a found name in dark text or the
 * localized no-users-found message in gray. The style is reapplied on each bind, so a recycled row
 * never keeps the other case's color.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Business.Resources;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow.ViewHolders
{
    public class PlayerPartnerSearchResultViewHolder : RecyclerView.ViewHolder
    {
        public TextView PlayerNameTextView { get; private set; }

        public PlayerPartnerSearchResultViewHolder(View itemView) : base(itemView)
        {
            PlayerNameTextView = itemView.FindViewById<TextView>(Resource.Id.item_player_search_result_name);
        }

        public void SetSearchResult(string searchResult)
        {
            PlayerNameTextView.Text = searchResult;
            PlayerNameTextView.SetDarkStyle();
        }

        public void SetNothingFoundResult()
        {
            PlayerNameTextView.Text = CourseAppsResources.PartnerBookingNoUsersFound;
            PlayerNameTextView.SetGrayStyle();
        }
    }
}
