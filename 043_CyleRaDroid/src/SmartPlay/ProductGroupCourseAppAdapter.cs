/*
 * Adapter for product group rows in which every row uses ProductGroupCourseAppViewHolder, so
 * binding always goes through that holder's SetUi.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Android.Content.Res;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.SmartPlay
{
    public class ProductGroupCourseAppAdapter : ProductGroupAdapter
    {
        public ProductGroupCourseAppAdapter(IList<MenuItemGroup> items) : base(items)
        {
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var menuItemGroup = Items[position];
            var viewHolder = holder as ProductGroupCourseAppViewHolder;
            // The cast holds because OnCreateViewHolder below creates no other holder type.
            viewHolder.SetUi(menuItemGroup);
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is treated as the layout resource id to inflate.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new ProductGroupCourseAppViewHolder(view);
        }
    }
}
