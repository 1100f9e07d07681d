/*
 * Row holder for the error adapter. It writes the given message into the error title once, at
 * construction, and has no later bind step.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class NotificationErrorViewHolder : RecyclerView.ViewHolder
    {
        #region Properties
        #region Ui

        protected TextView Error => ItemView.FindViewById<TextView>(Resource.Id.errorTitle);
        #endregion
        #endregion

        public NotificationErrorViewHolder(View itemView, string message) : base(itemView)
        {
            Error.Text = message;
        }
    }
}
