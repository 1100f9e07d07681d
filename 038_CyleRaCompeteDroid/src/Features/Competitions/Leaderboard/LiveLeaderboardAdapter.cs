/*
 * Binds a mixed list of leaderboard entries to three row layouts. GetItemViewType maps each item's
 * runtime type to a layout resource id, and that id doubles as the view type. OnCreateViewHolder
 * inflates the id directly and picks the matching holder, and OnBindViewHolder casts the item to
 * the type that belongs with that holder. Holders attach their click listeners once, in their
 * constructors, and those listeners invoke Action properties that every bind reassigns. As a
 * result, a recycled row always calls the actions of the item it currently shows.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using Java.Lang;
using Cylera.AmazingViews.Droid;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Leaderboard
{
    public class LiveLeaderboardAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is held by reference: the activity appends pages to this same list and then
        /// calls NotifyDataSetChanged.
        /// </summary>
        public List<BaseLeaderboardItem> Items { get; set; }
        /// <summary>
        /// A null list shows zero rows instead of throwing.
        /// </summary>
        public override int ItemCount => this.Items?.Count ?? 0;

        public LiveLeaderboardAdapter(List<BaseLeaderboardItem> items)
        {
            Items = items;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The casts below are valid only because GetItemViewType chose this holder's layout
            // from the same item's type.
            var viewModel = Items[position];       
            if (holder is BasicCellItemViewHolder basicCellItemViewHolder)
            {
                var titleViewModel = (LeaderboardTitleItem)viewModel;
                basicCellItemViewHolder.TitleLabel.Text = titleViewModel.Title;
                basicCellItemViewHolder.RefreshLayout();

            }

            if (holder is LeaderboardHeaderItemViewHolder leaderboardHeaderItemViewHolder)
            {
                var headerItem = ((LeaderboardHeaderItem)viewModel);
                // An ascending order shows the down arrow; a descending order shows the up arrow.
                leaderboardHeaderItemViewHolder.OrderImg.SetImageResource(headerItem.OrderAsc ? Resource.Drawable.control_arrow_down : Resource.Drawable.control_arrow_up);
                // The adapter never reorders Items itself. The callback receives the opposite of
                // the current direction, so OrderAsc true passes false.
                leaderboardHeaderItemViewHolder.OrderAction = () =>
                {
                    headerItem.OderingListAction?.Invoke(!headerItem.OrderAsc);
                };


                leaderboardHeaderItemViewHolder.PosHeaderLabel.Text = headerItem.PosHeaderValue;
                leaderboardHeaderItemViewHolder.PlayerHeaderLabel.Text = headerItem.PlayerHeaderValue;
                leaderboardHeaderItemViewHolder.ToParHeaderLabel.Text = headerItem.ToParHeaderValue;
                leaderboardHeaderItemViewHolder.ThruHeaderLabel.Text = headerItem.ThruHeaderValue;

            }

            if (holder is LeaderboardItemViewHolder leaderboardItemViewHolder)
            {
                var item = ((LeaderboardItem)viewModel);
                // Favorites get the gold star, all others the gray one.
                leaderboardItemViewHolder.FavImg.SetImageResource(item.Favorite ? Resource.Drawable.control_star_gold : Resource.Drawable.control_star_gray);
                leaderboardItemViewHolder.PositionLabel.Text = item.PositionLabel;
                leaderboardItemViewHolder.Initials.SetValue(item.Initials);
                // With no URL no load is started, so the picture from a recycled holder's previous
                // player is cleared instead.
                if (!string.IsNullOrWhiteSpace(item.ImageUrl))
                {
                    ImageService.Instance.LoadUrl(item.ImageUrl).Transform(new CircleTransformation()).Into(leaderboardItemViewHolder.ProfileImg);
                }
                else
                {
                    ImageService.Instance.CancelWorkForView(leaderboardItemViewHolder.ProfileImg);
                    leaderboardItemViewHolder.ProfileImg.SetImageDrawable(null);
                }

                leaderboardItemViewHolder.FullNameLabel.Text = item.ShortName;

                // A recycled holder may have had the label hidden, so Visible is set again
                // whenever a value exists; Gone frees the space when there is none.
                if (item.Hcp != null)
                {
                    leaderboardItemViewHolder.HcpLabel.Text = "HCP: " + item.Hcp;
                    leaderboardItemViewHolder.HcpLabel.Visibility = ViewStates.Visible;
                }
                else
                {
                    leaderboardItemViewHolder.HcpLabel.Visibility = ViewStates.Gone;
                }

                leaderboardItemViewHolder.ToParLabel.Text = item.Score;
                leaderboardItemViewHolder.ThruLabel.Text = item.Thru;
                // Reassigned on every bind so that taps on a recycled row act on the current item.
                leaderboardItemViewHolder.FavAction = item.FavoriteAction;
                leaderboardItemViewHolder.ShowScorecardAction = item.Click;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is already a layout id from GetItemViewType; attachToRoot is false because
            // RecyclerView adds the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.RV_Row_BasicCell_Item)
            {
                return new BasicCellItemViewHolder(itemView);
            }

            if (viewType == Resource.Layout.RV_Row_Leaderboard_Header_Item)
            {
                return new LeaderboardHeaderItemViewHolder(itemView);
            }

            if (viewType == Resource.Layout.RV_Row_Leaderboard_Item)
            {
                return new LeaderboardItemViewHolder(itemView);
            }

            // Any view type other than the three layouts above ends up here.
            throw new System.TypeLoadException($"Unnespected layout: {itemView}");
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is LeaderboardTitleItem)
            {
                return Resource.Layout.RV_Row_BasicCell_Item;
            }

            if (item is LeaderboardHeaderItem)
            {
                return Resource.Layout.RV_Row_Leaderboard_Header_Item;
            }

            if (item is LeaderboardItem)
            {
                return Resource.Layout.RV_Row_Leaderboard_Item;
            }

            // Items of any other type end up here; a null item also lands here, with an empty type
            // name in the message.
            throw new System.TypeLoadException($"Unnespected type:{Items[position]?.GetType()?.FullName}");
        }

    }

    /// <summary>
    /// Player row. Its view lookups run on every property access, and its two click targets forward
    /// to whichever actions the latest bind stored.
    /// </summary>
    public class LeaderboardItemViewHolder : RecyclerView.ViewHolder
    {
        public ImageView FavImg => ItemView.FindViewById<ImageView>(Resource.Id.fav_img);
        public TextView PositionLabel => ItemView.FindViewById<TextView>(Resource.Id.position_label);
        public TextCircleView Initials => ItemView.FindViewById<TextCircleView>(Resource.Id.initials);
        public ImageView ProfileImg => ItemView.FindViewById<ImageView>(Resource.Id.profile_img);
        public TextView FullNameLabel => ItemView.FindViewById<TextView>(Resource.Id.full_name_label);
        public TextView HcpLabel => ItemView.FindViewById<TextView>(Resource.Id.hcp_label);
        public TextView ToParLabel => ItemView.FindViewById<TextView>(Resource.Id.to_par_label);
        public TextView ThruLabel => ItemView.FindViewById<TextView>(Resource.Id.thru_label);
        public FrameLayout FavContainer => ItemView.FindViewById<FrameLayout>(Resource.Id.fav_container);
        public System.Action FavAction { get; set; }
        public System.Action ShowScorecardAction { get; set; }

        public LeaderboardItemViewHolder(View itemView) : base(itemView)
        {
            // Registered once per holder, so the handlers do not pile up as the holder is
            // recycled. Because the favorite container handles its own click, a tap there does not
            // also open the scorecard.
            FavContainer.Click += (a, e) =>
            {
                FavAction?.Invoke();
            };

            ItemView.Click += (a, e) =>
            {
                ShowScorecardAction?.Invoke();
            };

        }
    }

    /// <summary>
    /// Column-header row; only the position column is tappable, and tapping it runs the ordering
    /// action set in the latest bind.
    /// </summary>
    public class LeaderboardHeaderItemViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout PositionContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.position_container);
        public ImageView OrderImg => ItemView.FindViewById<ImageView>(Resource.Id.order_img);
        public System.Action OrderAction { get; set; }
        public TextView PosHeaderLabel => ItemView.FindViewById<TextView>(Resource.Id.pos_header_label);
        public TextView PlayerHeaderLabel => ItemView.FindViewById<TextView>(Resource.Id.player_header_label);
        public TextView ToParHeaderLabel => ItemView.FindViewById<TextView>(Resource.Id.to_par_header_label);
        public TextView ThruHeaderLabel => ItemView.FindViewById<TextView>(Resource.Id.thru_header_label);

        public LeaderboardHeaderItemViewHolder(View itemView) : base(itemView)
        {
            PositionContainer.Click += (a, e) =>
            {
                OrderAction?.Invoke();
            };

        }
    }

}
