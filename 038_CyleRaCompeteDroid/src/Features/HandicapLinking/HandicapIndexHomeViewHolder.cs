/*
 * Binds one row of a RecyclerView list for the linked handicap home screen. The constructor looks
 * up the row's icon and text views once, and SetUI fills them from a LinkedHandicapHomeItem,
 * choosing the icon drawable by the item's home type.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.HandicapLinking;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public class HandicapIndexHomeViewHolder : RecyclerView.ViewHolder
    {
        public Action Action { get; set; }
        public ImageView ItemIcon { get; set; }
        public TextView ItemText { get; set; }

        /// <summary>
        /// The view lookups happen once per holder, so each later SetUI call on a recycled row only
        /// updates the existing views.
        /// </summary>
        public HandicapIndexHomeViewHolder(View itemView) : base(itemView)
        {
            ItemIcon = itemView.FindViewById<ImageView>(Resource.Id.itemIcon);
            ItemText = itemView.FindViewById<TextView>(Resource.Id.itemText);
        }

        /// <summary>
        /// Only Homepage, Accounts and Help set an icon; any other HandicapHomeType leaves ItemIcon
        /// showing whatever image it already had.
        /// </summary>
        public virtual void SetUI(LinkedHandicapHomeItem item)
        {
            ItemText.Text = item.ItemText;
            switch (item.HandicapHomeType)
            {
                case LinkedHandicapHomeType.Homepage:
                    ItemIcon.SetImageResource(Resource.Drawable.ic_home_white24dp);
                    break;
                case LinkedHandicapHomeType.Accounts:
                    ItemIcon.SetImageResource(Resource.Drawable.ic_linked_accounts);
                    break;
                case LinkedHandicapHomeType.Help:
                    ItemIcon.SetImageResource(Resource.Drawable.ic_question_mark_in_circle);
                    break;
            }
        }
    }
}
