/*
 * Binds a menu entry row by writing the item's name into its name text view; it adds no click
 * handling.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using FFImageLoading;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class MenuViewHolder : RecyclerView.ViewHolder
    {
        protected MenuItemMenu item;
        /// <summary>
        /// Looked up again on each access instead of being cached.
        /// </summary>
        protected TextView Name => ItemView.FindViewById<TextView>(Resource.Id.name);


        public MenuViewHolder(View itemView) : base(itemView)
        {

        }


        public virtual void SetUi(MenuItemMenu menuItemMenu)
        {
            item = menuItemMenu;
            Name.Text = item.Name;
        }
    }
}
