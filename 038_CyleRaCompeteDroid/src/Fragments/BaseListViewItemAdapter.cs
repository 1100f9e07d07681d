using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Fragments
{
    /// <summary>
    /// Adapter of a BaseListViewItemXFragment: one title-detail row per item; tapping a row hands
    /// its item to SelectedAction. Subclasses fill the row from their item type.
    /// </summary>
    public abstract class BaseListViewItemAdapter : RecyclerView.Adapter
    {
        public List<ViewItem> Items { get; set; }

        public Action<ViewItem> SelectedAction { get; set; }

        public override int ItemCount => Items?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.item_compDetail_title_detail;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new BasicTitleDetailXViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            var view = holder as BasicTitleDetailXViewHolder;
            ViewHolderUtil.TryPrepareForReuse(view);

            BindItem(view, item);

            ViewHolderUtil.TrySetClick(view, () => SelectedAction?.Invoke(item));
        }

        protected abstract void BindItem(BasicTitleDetailXViewHolder view, ViewItem item);
    }
}
