/*
 * Displays a section header row in the notification list. SetUi stores the item through the base
 * class and shows its title in upper case.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Social.ViewModels.Notifications;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class HeaderNotificationViewHolder : NotificationViewHolder<HeaderNotificationItem>
    {
        #region Ui properties

        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.headerTitle);
        #endregion

        public HeaderNotificationViewHolder(View itemView) : base(itemView)
        {
        }

        public override void SetUi(HeaderNotificationItem item)
        {
            base.SetUi(item);

            // Upper-casing follows the current culture's rules.
            Title.Text = item.Title.ToUpper();
        }
    }
}
