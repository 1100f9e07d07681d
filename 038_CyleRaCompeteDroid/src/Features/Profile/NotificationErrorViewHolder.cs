/*
 * Holds the error row's view and writes the message into its error_message text view once, in the
 * constructor.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class NotificationErrorViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The view is looked up again on each access.
        /// </summary>
        protected TextView Error => ItemView.FindViewById<TextView>(Resource.Id.error_message);

        public NotificationErrorViewHolder(View itemView, string message) : base(itemView)
        {
            this.Error.Text = message;
        }
    }
}
