/*
 * Generic base for notification rows. SetUi records the bound item, which subclass click handlers
 * read later and GetItem exposes. Overrides must call the base SetUi to keep the item current.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Social.ViewModels.Notifications;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public abstract class NotificationViewHolder<T> : RecyclerView.ViewHolder where T : NotificationItem
    {
        protected T item;

        public NotificationViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(T item)
        {
            this.item = item;
        }

        public T GetItem() => item;
    }
}
