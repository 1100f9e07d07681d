/*
 * Binds the location-permission row from a PermissionCheckItem: title, description and button
 * text, with a button click that calls the item's touch handler.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    public class LandingPagePermissionViewHolder : RecyclerView.ViewHolder
    {
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.title);
        TextView description => ItemView.FindViewById<TextView>(Resource.Id.description);
        TextView button => ItemView.FindViewById<TextView>(Resource.Id.button);
        PermissionCheckItem item;

        public LandingPagePermissionViewHolder(View itemView) : base(itemView)
        {
            // Hooked up once in the constructor. It uses whatever item the last SetUi stored and
            // ignores clicks before the first bind.
            button.Click += (object e, EventArgs l) =>
            {
                item?.TouchLandingPageItem();
            };
        }

        public void SetUi(PermissionCheckItem permissionCheckItem)
        {
            item = permissionCheckItem;
            // SetUi expects a non-null item, since its fields are read without a null check.
            title.Text = item.Title;
            description.Text = item.Description;
            button.Text = item.Button;
        }
    }
}
