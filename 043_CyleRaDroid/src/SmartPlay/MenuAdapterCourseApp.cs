/*
 * Course-app menu adapter. It handles the group layout itself: it inflates the row, wraps it in a
 * course-app holder, colors the group image background and hides the background effect. The view
 * type is used as the layout resource id, and every other type goes to the base adapter.
 */
using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Smartplay.Droid;

namespace CyleRa.Droid.SmartPlay
{
    public class MenuAdapterCourseApp : MenuAdapter
    {
        public MenuAdapterCourseApp(IList<MenuItem> items) : base(items)
        {
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == Smartplay.Droid.Resource.Layout.smart_menu_group)
            {
                View itemView = LayoutInflater.From((parent).Context).Inflate(viewType, parent, false);
                MenuGroupViewCourseAppHolder holder = new MenuGroupViewCourseAppHolder(itemView);
                holder.ItemView.FindViewById<ImageView>(Resource.Id.group_image).SetBackgroundColor(DroidColors.ControlTextNormalSecondary);
                holder.backgroundEffect.Visibility = ViewStates.Invisible;
                return holder;
            }
            else
                return base.OnCreateViewHolder(parent, viewType);
        }
    }
}
