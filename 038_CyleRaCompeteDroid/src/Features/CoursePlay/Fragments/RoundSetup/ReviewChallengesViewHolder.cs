/*
 * Binds one side-game challenge row in a RecyclerView: title, description, icon, buy-in amount and
 * an accepted switch. SetUi fills the row from the challenge and keeps the challenge in Item.
 * Toggling the switch writes IsAccepted straight back to that object and restyles the amount,
 * while the info icon runs the challenge's own OnMoreInfoAction.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using AndroidX.RecyclerView.Widget;
using System;
using CyleRa.Compete.Services.CoursePlay.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class ReviewChallengesViewHolder : RecyclerView.ViewHolder
    {
        protected SideGameChallenge Item { get; set; }

        public Action Action { get; set; }
        public ImageView GameIcon { get; set; }
        public TextView GameTitle { get; set; }
        public ImageView MoreInfoIcon { get; set; }
        public TextView GameAmount { get; set; }
        public Switch GameAcceptedSwitch { get; set; }
        public TextView GameDescription { get; set; }

        public ReviewChallengesViewHolder(View itemView)
            : base(itemView)
        {
            GameIcon = itemView.FindViewById<ImageView>(Resource.Id.iv_game_icon);
            GameTitle = itemView.FindViewById<TextView>(Resource.Id.tv_game_title);
            MoreInfoIcon = itemView.FindViewById<ImageView>(Resource.Id.iv_more_info_icon);
            GameAmount = itemView.FindViewById<TextView>(Resource.Id.tv_game_amount);
            GameAcceptedSwitch = itemView.FindViewById<Switch>(Resource.Id.switch_side_game_item_is_enabled);
            GameDescription = itemView.FindViewById<TextView>(Resource.Id.tv_game_description);

            // Subscribed once in the constructor; the handler reads Item when clicked, so it
            // follows whichever challenge was bound last.
            MoreInfoIcon.Click += MoreInfoIconOnClick;
        }

        public virtual void SetUi(SideGameChallenge item)
        {
            // Stored first so handlers that fire during the rest of binding already see this item.
            Item = item;

            GameTitle.Text = item?.Challenge?.Title ?? "N/A";
            // A missing challenge is shown as accepted.
            GameAcceptedSwitch.Checked = item?.IsAccepted ?? true;
            // Removed before being added so a recycled holder keeps exactly one subscription
            // however often it is rebound.
            GameAcceptedSwitch.CheckedChange -= OnSwitchToggle;
            GameAcceptedSwitch.CheckedChange += OnSwitchToggle;
            GameAmount.Text = item?.Challenge?.TotalBuyInAmount.GetStringValue() ?? "N/A";
            // Accepted amounts show in dark green, declined ones in ice gray with a
            // strike-through, the same rule OnSwitchToggle applies.
            GameAmount.SetTextColor(Item.IsAccepted ? ColorUtil.GetColorFromResource(ItemView?.Context, Resource.Color.dark_green) : ColorUtil.GetColorFromResource(ItemView?.Context, Resource.Color.ice_gray));
            GameAmount.Paint.StrikeThruText = !Item.IsAccepted;
            // Loads the monospace font from the app's assets on every bind and sets it bold.
            Typeface typeface = Typeface.CreateFromAsset(GameAmount?.Context?.Assets, "RobotoMono-Regular.ttf");
            GameAmount?.SetTypeface(typeface, TypefaceStyle.Bold);

            MoreInfoIcon.SetImageResource(Resource.Drawable.cp_quick_tip_icon_unfilled);

            GameDescription.Text = item?.SideGameTemplateSummary?.Description ?? "N/A";

            var gameIconUrl = item?.SideGame.GetIconUrl();
            // An empty URL is passed when the challenge has no icon URL.
            ImageService.Instance.LoadUrl(gameIconUrl ?? string.Empty).Into(GameIcon);
        }

        private void MoreInfoIconOnClick(object sender, EventArgs e)
        {
            Item?.OnMoreInfoAction?.Invoke();
        }

        private void OnSwitchToggle(object sender, EventArgs e)
        {
            // The switch state is written to the bound challenge itself, so the choice is kept on
            // the model and not only in the view.
            Item.IsAccepted = GameAcceptedSwitch.Checked;
            GameAmount.SetTextColor(Item.IsAccepted ? ColorUtil.GetColorFromResource(ItemView?.Context, Resource.Color.dark_green) : ColorUtil.GetColorFromResource(ItemView?.Context, Resource.Color.ice_gray));
            GameAmount.Paint.StrikeThruText = !Item.IsAccepted;
        }
    }
}
