/*
 * Fills one menu group row: it sets the name, picks the icon from a local drawable with a default
 * fallback, and uses FFImageLoading to load a remote background image, showing an overlay view
 * once that load completes.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using FFImageLoading;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using PlatformTaskParameter = FFImageLoading.TaskParameterPlatformExtensions;

namespace CyleRa.Droid.SmartPlay
{
    public class MenuGroupViewCourseAppHolder : MenuGroupViewHolder
    {
        public View backgroundEffect => ItemView.FindViewById<View>(Resource.Id.backgroundEffect);
        public MenuGroupViewCourseAppHolder(View itemView) : base(itemView)
        {
        }

        public override void SetUi(MenuItemGroup menuItemGroup)
        {
            item = menuItemGroup;
            name.Text = item.Name;
            Drawable icon = null;
            try
            {
                // Looks up the drawable by its resource name. If the name is unknown,
                // GetIdentifier returns 0 and GetDrawable throws; the empty catch turns that into
                // a null icon, so the default menu icon is shown below.
                icon = ItemView.Context.Resources.GetDrawable(ItemView.Context.Resources.GetIdentifier(item.ImageIcon, "drawable", ItemView.Context.PackageName));
            }
            catch (Exception) { }
            if (icon != null)
                this.icon.SetImageDrawable(icon);
            else
                this.icon.SetImageResource(Resource.Drawable.ic_category_menu_drawable);

            var loadBackground = PlatformTaskParameter.Into(ImageService.Instance.LoadUrl("https://static.example/MobileApps/smartplay/" + item.ImageBackground).Finish(imageInfo =>
            {
                // The overlay becomes visible only when the finished work reports IsCompleted.
                if (imageInfo.IsCompleted)
                {
                    backgroundEffect.Visibility = ViewStates.Visible;
                }
            }), background);

        }
    }
}
