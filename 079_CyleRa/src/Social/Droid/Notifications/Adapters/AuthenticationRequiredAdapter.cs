/*
 * Supplies a single-row list that asks the user to sign in to see notifications. The row's view
 * type is the layout id itself, which OnCreateViewHolder inflates. NotificationEmptyViewHolder
 * fills all texts and the icon in its constructor, so binding has nothing to do. Taps on the
 * selectable area run the action given to SetAction.
 */
using Android.Views;
using CyleRa.Social.ViewModels.Notifications;
using AndroidX.RecyclerView.Widget;
using System;

namespace CyleRa.Social.Droid.Notifications.Adapters
{
	public class AuthenticationRequiredAdapter : RecyclerView.Adapter
	{
		protected Action showLoginAction;
		/// <summary>
		/// There is always exactly one row, whatever the state.
		/// </summary>
		public override int ItemCount => 1;

		public AuthenticationRequiredAdapter()
		{
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
			return new NotificationEmptyViewHolder(itemView, showLoginAction);
		}


		public override int GetItemViewType(int position)
		{
			return Resource.Layout.layout_notification_no_result;
		}

		/// <summary>
		/// Call this before the row is created. The holder copies the action when it is
		/// constructed, so later calls don't reach an existing holder.
		/// </summary>
		public virtual void SetAction(Action showLoginAction)
		{
			this.showLoginAction = showLoginAction;
		}
	}

	public class NotificationEmptyViewHolder : RecyclerView.ViewHolder
	{
		protected Android.Views.View Selectable => ItemView.FindViewById(Resource.Id.selectable);
		protected Android.Widget.TextView Title => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.title);
		protected global::Android.Widget.TextView Subtitle => ItemView.FindViewById<global::Android.Widget.TextView>(Resource.Id.subtitle);
		protected global::Android.Widget.Button ActionBtn => ItemView.FindViewById<global::Android.Widget.Button>(Resource.Id.actionBtn);
		protected global::Android.Widget.ImageView Image => ItemView.FindViewById<global::Android.Widget.ImageView>(Resource.Id.imageView);
		protected Action ClickAction { get; set; }
		public NotificationEmptyViewHolder(View itemView, Action showLoginAction) : base(itemView)
		{
			ClickAction = showLoginAction;
			Title.Text = CyleRa.Social.ViewModels.Utils.CommonText.NotificationsLoginTitle;
			Subtitle.Text = CyleRa.Social.ViewModels.Utils.CommonText.NotificationsLoginSubTitle;
			ActionBtn.Text = CyleRa.Social.ViewModels.Utils.CommonText.NotificationsLoginBtn;
			Image.SetImageDrawable(ItemView.Context.GetDrawable(Resource.Drawable.ic_notifications_off));
			// The null-conditional call makes a tap a no-op when no action was set.
			Selectable.Click += (a, b) =>
			{
				ClickAction?.Invoke();
			};
		}

	}
}
