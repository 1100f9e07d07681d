using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    /// <summary>
    /// Horizontal list of side game cells.
    /// </summary>
    public abstract class SideGameCellAdapter<TItem> : RecyclerView.Adapter
    {
        protected IList<TItem> items;

        public override int ItemCount => items?.Count ?? 0;

        public void LoadItems(IList<TItem> items)
        {
            this.items = items;
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_side_game, parent, false);
            return new SideGameViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SideGameViewHolder sideGameHolder)
            {
                Bind(sideGameHolder, items[position]);
            }
        }

        protected abstract void Bind(SideGameViewHolder holder, TItem item);
    }

    /// <summary>
    /// The side game templates of one category.
    /// </summary>
    public class SideGameTemplateAdapter : SideGameCellAdapter<SideGameTemplateItem>
    {
        protected override void Bind(SideGameViewHolder holder, SideGameTemplateItem item) => holder.SetUi(item);
    }

    /// <summary>
    /// The template variants of one challenge type.
    /// </summary>
    public class SideGameTemplateVariantAdapter : SideGameCellAdapter<SideGameTemplateVariantItem>
    {
        protected override void Bind(SideGameViewHolder holder, SideGameTemplateVariantItem item) => holder.SetUi(item);
    }
}
