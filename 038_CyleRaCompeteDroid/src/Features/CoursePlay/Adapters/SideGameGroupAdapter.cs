using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    /// <summary>
    /// One row per side game category, each row a horizontal list of its templates.
    /// </summary>
    public class SideGameGroupAdapter : RecyclerView.Adapter
    {
        protected IList<SideGameTemplateGroup> groups;

        public override int ItemCount => groups?.Count ?? 0;

        public void LoadItems(IList<SideGameTemplateGroup> groups)
        {
            this.groups = groups;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The section is the group's row; the item is the template's place in that row.
        /// </summary>
        public void ReloadCell(RecyclerView recyclerView, IndexPath indexPath)
        {
            var holder = recyclerView?.FindViewHolderForAdapterPosition(indexPath.Section) as SideGameGroupViewHolder;
            holder?.ReloadCell(indexPath.Item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_side_game_group, parent, false);
            return new SideGameGroupViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as SideGameGroupViewHolder)?.SetUi(groups[position]);
        }
    }
}
