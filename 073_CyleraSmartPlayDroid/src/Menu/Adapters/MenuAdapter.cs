/*
 * Shows a mixed list of menu entries and group tiles in a RecyclerView. GetItemViewType maps each
 * item's runtime type to a layout resource id. OnCreateViewHolder inflates that same id and picks
 * the matching holder, and OnBindViewHolder hands the item to that holder's SetUi. SpanSize gives
 * the span width of each row type. An item of any other type throws a TypeLoadException at every
 * step.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Smart.Play.ViewModels.Menus.Data;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class MenuAdapter : RecyclerView.Adapter
    {
        protected IList<MenuItem> items;
        public MenuAdapter(IList<MenuItem> items)
        {
            this.items = items;
        }
        /// <summary>
        /// A null list counts as empty, so the view shows no rows instead of failing.
        /// </summary>
        public override int ItemCount => items?.Count ?? 0;

        /// <summary>
        /// The holder was created in OnCreateViewHolder from the view type of this same item, so
        /// the holder's type tells which item type to cast to.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var menuItem = items[position];
            if (holder is MenuViewHolder)
            {
                var menuHolder = holder as MenuViewHolder;
                menuHolder.SetUi(menuItem as MenuItemMenu);
            }
            else if (holder is MenuGroupViewHolder)
            {
                var menuItemGroup = holder as MenuGroupViewHolder;
                menuItemGroup.SetUi(menuItem as MenuItemGroup);
            }
            else
            {
                throw new System.TypeLoadException("Unnespected type:" + menuItem?.GetType()?.FullName);
            }
        }

        /// <summary>
        /// The view type is itself a layout resource id, so it is inflated directly and then
        /// compared to choose the holder class.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_smart_play_menu_item)
            {
                return new MenuViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_group_item)
            {
                return new MenuGroupViewHolder(itemView);
            }
            else throw new System.TypeLoadException($"Unnespected layout: {itemView}");
        }

        public override int GetItemViewType(int position)
        {
            if (items[position] is MenuItemMenu)
            {
                return Resource.Layout.layout_smart_play_menu_item;
            }
            else if (items[position] is MenuItemGroup)
            {
                return Resource.Layout.layout_group_item;
            }
            else throw new System.TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);
        }

        /// <summary>
        /// Menu entries report a width of 2 and groups a width of 1, using the same type checks as
        /// GetItemViewType.
        /// </summary>
        public int SpanSize(int position)
        {
            if (items[position] is MenuItemMenu)
            {
                return 2;
            }
            else if (items[position] is MenuItemGroup)
            {
                return 1;
            }
            else throw new System.TypeLoadException("Unnespected type:" + items[position]?.GetType()?.FullName);
        }
    }
}
