/*
 * Feeds the round's golfer-management RecyclerView from a list of view items of four model types.
 * GetItemViewType maps each item's runtime type to a layout resource id, and that id is also the
 * view type. OnCreateViewHolder inflates that id directly and picks the matching holder, then
 * OnBindViewHolder hands the item at that position to the holder's SetUi. Add-group and
 * share-round items share one layout and one holder.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using System;
using System.Collections.Generic;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public class ManageGolfersAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Indexed directly by position in every callback; ItemCount is also read from it.
        /// </summary>
        public IList<ViewItem> ViewItems { get; set; }

        public override int ItemCount => ViewItems.Count;

        public ManageGolfersAdapter(IList<ViewItem> viewItems)
        {
            ViewItems = viewItems;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is RoundSetupManageGolfersViewHolder manageGolfers)
            {
                // The as-cast matches here because this holder is only created for the layout that
                // GetItemViewType returns for a SetupManageGolfersItem.
                manageGolfers.SetUi(ViewItems[position] as SetupManageGolfersItem);
            }
            else if (holder is RoundSetupAddNewGroupViewHolder addNewGroup)
            {
                // One holder type serves two item types, so the item is tested again to call the
                // right SetUi overload.
                if(ViewItems[position] is AddGolfersGroupItem addGolferGroup)
                {
                    addNewGroup.SetUi(addGolferGroup);
                }
                else if(ViewItems[position] is ShareRoundItem shareRound)
                {
                    addNewGroup.SetUi(shareRound);
                }
            }
            else if(holder is RoundSetupSideGameViewHolder sideGames)
            {
                if (ViewItems[position] is SideGameItem sideGameItem)
                {
                    sideGames.SetUi(sideGameItem);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is a layout id (a SideGameItem gives item_round_setup_side_game), so it
            // goes straight to Inflate; attachToRoot is false because the RecyclerView attaches
            // the view itself.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.item_round_setup_manage_golfers)
            {
                return new RoundSetupManageGolfersViewHolder(itemView);
            }
            else if(viewType == Resource.Layout.item_round_setup_add_new_group)
            {
                return new RoundSetupAddNewGroupViewHolder(itemView);
            }
            else if(viewType == Resource.Layout.item_round_setup_side_game)
            {
                return new RoundSetupSideGameViewHolder(itemView);
            }

            return null;
        }

        public override int GetItemViewType(int position)
        {
            var viewItem = ViewItems[position];

            if (viewItem is SetupManageGolfersItem)
            {
                return Resource.Layout.item_round_setup_manage_golfers;
            }
            else if (viewItem is AddGolfersGroupItem || viewItem is ShareRoundItem)
            {
                return Resource.Layout.item_round_setup_add_new_group;
            }
            else if (viewItem is SideGameItem)
            {
                return Resource.Layout.item_round_setup_side_game;
            }
            // An item of any other type fails here, before a holder is ever created for it.
            throw new InvalidOperationException();
        }
    }
}
