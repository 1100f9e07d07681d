/*
 * Shows a single error row in a RecyclerView; the adapter holds the message and hands it to each
 * holder when the holder is created.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class NotificationErrorAdapter : RecyclerView.Adapter
    {
        protected string message;
        public NotificationErrorAdapter()
        {
        }

        public override int ItemCount
        {
            get
            {
                // Always one row, whatever the message is.
                return 1;
            }
        }

        /// <summary>
        /// Binding does nothing, so a row shows the message that was set when its holder was
        /// created.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
           
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View w = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var viewholder = new NotificationErrorViewHolder(w, message);
            return viewholder;
        }

        public override int GetItemViewType(int position)
        {
            // The layout id doubles as the view type, and OnCreateViewHolder inflates it directly.
            return Resource.Layout.element_friend_error;
        }

        public virtual void SetErrorMessage(string message)
        {
            this.message = message;
        }
    }
}
