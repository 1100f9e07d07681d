/*
 * Shows a menu item group's name in upper case, styled by whether it is selected, and passes taps
 * to the bound group.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class ProductGroupViewHolder : RecyclerView.ViewHolder
    {
        protected MenuItemGroup item;

        /// <summary>
        /// Looks the view up again on every access rather than caching it.
        /// </summary>
        protected TextView name => ItemView.FindViewById<TextView>(Resource.Id.name);

        public ProductGroupViewHolder(View itemView) : base(itemView)
        {
            // The handler reads the field at click time, so taps reach the latest bound group and
            // do nothing before any binding.
            itemView.Click += (e, l) => { item?.TouchProductGroup(); };
        }

        public void SetUi(MenuItemGroup item)
        {
            this.item = item;
            name.Text = item.Name.ToUpper();
            // Both branches set background and text colour, because recycled views keep whatever
            // styling the previous group left.
            if (item.Selected)
            {
                ItemView.SetBackgroundResource(Resource.Drawable.sh_group_item_selected_background);
                name.SetTextColor(Color.White);
            }
            else
            {
                ItemView.SetBackgroundResource(Resource.Drawable.sh_group_item_background);
                name.SetTextColor(ItemView.Resources.GetColor(Resource.Color.primary));
            }
        }
    }
}
