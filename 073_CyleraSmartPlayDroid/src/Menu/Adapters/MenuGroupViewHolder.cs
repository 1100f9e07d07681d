/*
 * Binds one group tile: its name, an icon looked up by name among the app's drawable resources,
 * and a background image loaded from a remote base address with FFImageLoading. The constructor
 * registers a click handler once, and it reads the item field at click time, so a recycled holder
 * acts on whichever group SetUi bound last.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using FFImageLoading;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class MenuGroupViewHolder : RecyclerView.ViewHolder
    {
        protected MenuItemGroup item;
        protected ImageView background => ItemView.FindViewById<ImageView>(Resource.Id.imageBackground);
        protected ImageView icon => ItemView.FindViewById<ImageView>(Resource.Id.imageIcon);
        protected TextView name => ItemView.FindViewById<TextView>(Resource.Id.name);
        

        /// <summary>
        /// Before the first SetUi the item is null, and a tap does nothing.
        /// </summary>
        public MenuGroupViewHolder(View itemView) : base(itemView)
        {
            itemView.Click += (e, l) =>
            {
                item?.TouchProductGroup();
            };
        }

        public virtual void SetUi(MenuItemGroup menuItemGroup)
        {
            item = menuItemGroup;
            name.Text = item.Name;
            Android.Graphics.Drawables.Drawable image = null;
            try
            {
                // GetIdentifier returns 0 for an unknown name, and GetDrawable then throws; the
                // catch leaves image null so the default icon is shown instead.
                image = ItemView.Context.Resources.GetDrawable(ItemView.Context.Resources.GetIdentifier(item.ImageIcon,
                    "drawable", ItemView.Context.PackageName));

            }
            catch (Exception)
            {

            }

            if (image != null)
            {
                icon.SetImageDrawable(image);
            }
            else
            {
                icon.SetImageResource(Resource.Drawable.ic_default);
            }
            
            _ = ImageService.Instance
                .LoadUrl("https://static.images.example/MobileApps/smartplay/" + item.ImageBackground)
                .Into(background);

        }


    }
}
