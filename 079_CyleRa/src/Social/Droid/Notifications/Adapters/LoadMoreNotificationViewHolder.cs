/*
 * Shows a load-more row whose tap calls LoadMore on the item last bound through SetUi. SetUi only
 * stores the item, because the row displays no item data.
 */
using Android.Views;
using CyleRa.Social.ViewModels.Notifications;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class LoadMoreNotificationViewHolder : NotificationViewHolder<LoadMoreNotificationItem>
    {
        #region Ui Properties

        protected View Selectable => ItemView.FindViewById(Resource.Id.selectable);
        #endregion

        public LoadMoreNotificationViewHolder(View itemView) : base(itemView)
        {
            Selectable.Click += delegate { item.LoadMore(); };
        }

        public override void SetUi(LoadMoreNotificationItem item)
        {
            base.SetUi(item);
        }
    }
}
