/*
 * Adds an "add golfer" entry to the user list adapter it extends and marks captains among golfer
 * rows. GetItemViewType gives SetupAddGolferItem its own layout id as the view type,
 * OnCreateViewHolder inflates that layout into a CustomerProfileViewHolder, and OnBindViewHolder
 * fills it with an add badge, a placeholder picture and the item's title. Any other item goes
 * through base binding, and golfer rows then get a captain badge or have the badge hidden.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Common.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class GolfersAdapter : UserDataAdapter
    {
        /// <summary>
        /// The layout resource id doubles as the view type, so OnCreateViewHolder can inflate the
        /// view type directly without a lookup.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is SetupAddGolferItem)
                return Resource.Layout.BaseAuthAddGolferItem;
            else
            {
                return base.GetItemViewType(position);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // The add entry's layout holds the same views as a golfer row.
            if (viewType == Resource.Layout.BaseAuthAddGolferItem)
                return new CustomerProfileViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType, parent, false));

            return base.OnCreateViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            if (item is SetupAddGolferItem addGolferItem)
            {
                if (holder is CustomerProfileViewHolder viewHolder)
                {
                    // Badge visibility, icon, tint and background are set on every bind because a
                    // recycled holder may still carry a captain badge from an earlier row.
                    viewHolder.BadgeContainer.Visibility = ViewStates.Visible;
                    viewHolder.BadgeImage.SetImageResource(Resource.Drawable.add);
                    viewHolder.BadgeImage.SetColorFilter(Color.Gray);

                    viewHolder.BadgeContainer.SetBackgroundResource(Resource.Drawable.circle_user_bg);

                    viewHolder.ProfileImageView.SetImageResource(Resource.Drawable.user_outline_white_blue_background);
                    viewHolder.UserProfileView.Visibility = ViewStates.Gone;
                    viewHolder.ProfileFullNameText.Text = addGolferItem.TitleText;

                    // Tapping the add row runs the item's own Click action.
                    viewHolder.SelectAction = item.Click;
                }
            }
            else
            {
                // Base binding runs first, so the badge settings below are the last ones applied
                // to golfer rows.
                base.OnBindViewHolder(holder, position);

                if (item is SetupGolferItem golferItem)
                {
                    if (holder is CustomerProfileViewHolder viewHolder)
                    {
                        // Captains show a white shield on a sapphire circle; everyone else has the
                        // badge hidden, so a holder reused from the add row or a captain row does
                        // not keep its badge.
                        if (golferItem.IsCaptain)
                        {
                            viewHolder.BadgeContainer.Visibility = ViewStates.Visible;
                            viewHolder.BadgeImage.SetImageResource(Resource.Drawable.captain_shield);
                            viewHolder.BadgeImage.SetColorFilter(Color.White);

                            viewHolder.BadgeContainer.SetBackgroundResource(Resource.Drawable.circle_primary_sapphire_65);
                        }
                        else
                            viewHolder.BadgeContainer.Visibility = ViewStates.Gone;
                    }
                }
            }
        }
    }
}
