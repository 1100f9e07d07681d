/*
 * Shows one player slot of a partner selector: a title derived from the slot index and, when a
 * partner is assigned, the partner's name with a close button. Tapping the name area raises
 * PlayerPartnerCommand. Tapping close clears the bound GolfPartner in place, hides the name and
 * the button, then raises ClearPlayerPartnerCommand. SetUi must run before close can be tapped,
 * since it sets the partner that the close handler clears.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Business.PartnerBooking;
using CyleRa.Checkout.Service.Model;
using CyleRa.CoursePlay.Droid.Util;
using System;

namespace CyleRa.Droid.CheckoutFlow.ViewHolders
{
    public class PlayerPartnerSelectorViewHolder : RecyclerView.ViewHolder
    {
        GolfPartner playerPartner;

        public Action PlayerPartnerCommand { get; set; }

        public Action ClearPlayerPartnerCommand { get; set; }

        public TextView PlayerTitleTextView { get; protected set; }

        public TextView PlayerNameTextView { get; protected set; }

        public ImageButton CloseButton { get; protected set; }

        public LinearLayout PlayerNameContainer { get; protected set; }

        public PlayerPartnerSelectorViewHolder(View itemView) : base(itemView)
        {
            PlayerNameContainer = itemView.FindViewById<LinearLayout>(Resource.Id.item_player_name_container);
            PlayerTitleTextView = itemView.FindViewById<TextView>(Resource.Id.item_player_title);
            PlayerNameTextView = itemView.FindViewById<TextView>(Resource.Id.item_player_name);
            CloseButton = itemView.FindViewById<ImageButton>(Resource.Id.item_players_close_button);

            PlayerTitleTextView.SetGrayStyle();
            PlayerNameTextView.SetDarkStyle();

            // Hidden until SetUi finds a partner name, so close cannot be tapped on an empty slot.
            CloseButton.Visibility = ViewStates.Gone;

            PlayerNameContainer.Click += PlayerNameContainer_Click;
            CloseButton.Click += CloseButton_Click;
        }

        void CloseButton_Click(object sender, EventArgs e)
        {
            // Clears the shared partner object before notifying, so the callback sees the emptied
            // data.
            playerPartner.Clear();
            PlayerNameTextView.Visibility = ViewStates.Gone;
            CloseButton.Visibility = ViewStates.Gone;
            ClearPlayerPartnerCommand?.Invoke();
        }

        void PlayerNameContainer_Click(object sender, EventArgs e)
        {
            PlayerPartnerCommand?.Invoke();
        }

        public void SetUi(GolfPartner data, int index)
        {
            playerPartner = data;
            PlayerTitleTextView.Text = PlayerPartnerUtil.GetPlayerTitle(index);
            // A null or empty FullName counts as no partner: the name text is blanked and both the
            // name and close button are hidden.
            var hasPartner = !string.IsNullOrEmpty(data.FullName);
            PlayerNameTextView.Visibility = hasPartner ? ViewStates.Visible : ViewStates.Gone;
            PlayerNameTextView.Text = hasPartner ? data.FullName : string.Empty;
            CloseButton.Visibility = hasPartner ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
