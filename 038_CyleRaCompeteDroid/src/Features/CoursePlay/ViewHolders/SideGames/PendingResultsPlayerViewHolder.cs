/*
 * Binds one player row in a pending side-game results list. SetUI takes a player card and its
 * 1-based position. It colors the leader's name and strokes, swaps the position number for a
 * crown, and flags the current user and any card that is not finalized. A profile image is loaded
 * asynchronously when a URI exists, and the initials circle is hidden only after the image loads
 * successfully.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using ColorUtil = CyleRa.Compete.Droid.Util.ColorUtil;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames
{
    public class PendingResultsPlayerViewHolder : RecyclerView.ViewHolder
    {
        public PendingResultPlayerCard PlayerCard { get; set; }
        public TextCircleView UserInitialsView { get; set; }
        public TextView PlayerNameTextView { get; set; }
        public View IndicatorView { get; set; }
        public TextView PositionTextView { get; set; }
        public TextView GrossValueTextView { get; set; }
        public TextView NetValueTextView { get; set; }
        public ImageView PlayerImageView { get; set; }
        public ImageView CrownIconImageView { get; set; }
        public TextView PendingTextView { get; set; }
        public LinearLayout PendingLayout { get; set; }

        public PendingResultsPlayerViewHolder(View itemView) : base(itemView)
        {
            UserInitialsView = itemView.FindViewById<TextCircleView>(Resource.Id.userInitialsTextView);
            PlayerNameTextView = itemView.FindViewById<TextView>(Resource.Id.playerNameTextView);
            IndicatorView = itemView.FindViewById<View>(Resource.Id.indicatorView);
            PositionTextView = itemView.FindViewById<TextView>(Resource.Id.positionTextView);
            GrossValueTextView = itemView.FindViewById<TextView>(Resource.Id.grossValueTextView);
            NetValueTextView = itemView.FindViewById<TextView>(Resource.Id.netValueTextView);
            PlayerImageView = itemView.FindViewById<ImageView>(Resource.Id.playerImageView);
            PendingTextView = itemView.FindViewById<TextView>(Resource.Id.pendingTextView);
            PendingLayout = itemView.FindViewById<LinearLayout>(Resource.Id.pendingLayout);
            CrownIconImageView = itemView.FindViewById<ImageView>(Resource.Id.crownIconImageView);
            // The crown drawable is set once here. SetUI only toggles its visibility.
            CrownIconImageView.SetImageResource(Resource.Drawable.crown_icon);
        }

        public void SetUI(PendingResultPlayerCard playerCard, int position)
        {
            PlayerCard = playerCard;

            // Position 1 gets the primary green resource color for its name and stroke values, and
            // every other position gets black.
            var color = position == 1 ? ColorUtil.GetColorFromResource(PlayerNameTextView.Context, Resource.Color.primary_green) : Color.Black;
            PlayerNameTextView.Text = playerCard.Name;
            PlayerNameTextView.SetTextColor(color);
            UserInitialsView.SetValue(playerCard.PlayerInitials);

            PositionTextView.Text = $"{position}";
            // For position 1 the number becomes Invisible rather than Gone, so it keeps its space
            // while the crown shows. For example, position 3 shows "3" and no crown.
            PositionTextView.Visibility = position == 1 ? ViewStates.Invisible : ViewStates.Visible;
            CrownIconImageView.Visibility = position == 1 ? ViewStates.Visible : ViewStates.Gone;

            GrossValueTextView.Text = $"{playerCard.GrossStrokes}";
            GrossValueTextView.SetTextColor(color);
            NetValueTextView.Text = $"{playerCard.NetStrokes}";
            NetValueTextView.SetTextColor(color);
            // The indicator marks the row belonging to the current user.
            IndicatorView.Visibility = playerCard.IsCurrentUser ? ViewStates.Visible : ViewStates.Gone;
            // The pending layout is shown until the player's card is finalized.
            PendingLayout.Visibility = playerCard.IsFinalized ? ViewStates.Gone : ViewStates.Visible;

            // With no image URI, the initials circle stays visible.
            if (String.IsNullOrWhiteSpace(playerCard.ProfileImageUri))
            {
                HideInitialsView(false);
            }
            else
            {
                // Loads the image into a circular shape. Success hides the initials and failure
                // keeps them showing, so one of the two is always visible.
                ImageService.Instance
                    .LoadUrl(playerCard.ProfileImageUri)
                    .Success(
                        () => HideInitialsView(true)
                    )
                    .Error(
                        e => HideInitialsView(false)
                    )
                    .Transform(new CircleTransformation())
                    .Into(PlayerImageView);
            }
        }

        protected virtual void HideInitialsView(bool hide)
        {
            // Load callbacks may arrive off the UI thread, so the visibility change is posted to
            // it. Invisible keeps the circle's space in the layout.
            ThreadingUtil.RunOnUiThread(() =>
            {
                UserInitialsView.Visibility = hide ? ViewStates.Invisible : ViewStates.Visible;
            });
        }
    }
}
