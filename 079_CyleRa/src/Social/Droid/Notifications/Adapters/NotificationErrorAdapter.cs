/*
 * Adapter that shows exactly one row holding an error message, using the layout resource id as the
 * view type.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class NotificationErrorAdapter : RecyclerView.Adapter
    {
        protected string message;

        public override int ItemCount => 1;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // The message is read only when a holder is created, and OnBindViewHolder does
            // nothing. A message set after the row exists therefore reaches the screen only
            // through a newly created holder.
            return new NotificationErrorViewHolder(view, message);
        }

        public override int GetItemViewType(int position)
        {
            // OnCreateViewHolder inflates this returned value directly as the layout.
            return Resource.Layout.layout_notification_error_message;
        }

        public virtual void SetErrorMessage(string message)
        {
            this.message = message;
        }
    }
}
