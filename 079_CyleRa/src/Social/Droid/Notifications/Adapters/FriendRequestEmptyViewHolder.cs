/*
 * Binds a friend-request placeholder item into a list row. The constructor sets a fixed group icon
 * once and wires the row's tap to the bound item's FindFriends. SetUi runs on each bind: it stores
 * the item through the base class and copies the item's title, subtitle and button text into the
 * views.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Social.ViewModels.Notifications;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
    public class FriendRequestEmptyViewHolder : NotificationViewHolder<FriendRequestEmptyItem>
    {
        #region Ui Properties

        protected View Selectable => ItemView.FindViewById(Resource.Id.selectable);
        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.title);
        protected TextView Subtitle => ItemView.FindViewById<TextView>(Resource.Id.subtitle);
        protected Button ActionBtn => ItemView.FindViewById<Button>(Resource.Id.actionBtn);
        protected ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.imageView);
        #endregion

        public FriendRequestEmptyViewHolder(View itemView) : base(itemView)
        {
            // The handler reads the item field when the tap happens, so it acts on whichever item
            // was bound last.
            Selectable.Click += delegate { item.FindFriends(); };

            Image.SetImageDrawable(ItemView.Context.GetDrawable(Resource.Drawable.ic_friend_group));
        }

        public override void SetUi(FriendRequestEmptyItem item)
        {
            base.SetUi(item);
            Title.Text = item.Title;
            Subtitle.Text = item.Subtitle;
            ActionBtn.Text = item.TextBtn;
        }
    }
}
