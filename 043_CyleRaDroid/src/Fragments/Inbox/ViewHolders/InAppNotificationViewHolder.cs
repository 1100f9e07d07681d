using System;
using Android.Content.Res;
using Android.Media;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.Fragments.Inbox.ViewHolders
{
	/// <summary>
	/// This ViewHolder is shared between different types of In-App Notifications because it is very generic, and has lots of items. 
	/// We want the looks to be very similar with just slight variations. It would be bad to totally redesign each due to minor differences.
	/// </summary>
	public class InAppNotificationViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Button text length above which both buttons share the row width equally
		/// </summary>
		private const int ButtonShortTextLength = 18;

		/// <summary>
		/// Loads the image header
		/// </summary>
		public ImageView Image { get; protected set; }

		/// <summary>
		/// The heading of the notification
		/// </summary>
		public TextView Caption { get; protected set; }

		/// <summary>
		/// The full text of the notification
		/// </summary>
		public TextView Body { get; protected set; }

		/// <summary>
		/// When the notification is scheduled to expire
		/// </summary>
		public TextView ExpirationTextView { get; protected set; }

		/// <summary>
		/// The button for deeplinking to a view, such as 'view', 'pay', or 'learn more'
		/// </summary>
		public Button PrimaryButton { get; protected set; }

		/// <summary>
		/// An optional second action
		/// </summary>
		public Button SecondaryButton { get; protected set; }

		/// <summary>
		/// An indicator dot that shows when a notification hasn't been read yet
		/// </summary>
		public View UnreadIndicatorView { get; protected set; }

		/// <summary>
		/// The card container that handles clicks on the notification
		/// </summary>
		public LinearLayout MainContainer { get; protected set; }

		/// <summary>
		/// Handles clicking the card
		/// </summary>
		public Action<int> OnClick { get; private set; }

		public Action<int> OnPrimaryButtonClick { get; private set;}

        public Action<int> OnSecondaryButtonClick { get; private set;}

		public InAppNotificationViewHolder(
			View itemView,
			Action<int> onItemClick,
            Action<int> onPrimaryButtonClick,
            Action<int> onSecondaryButtonClick
		) : base(itemView)
		{
			OnClick = onItemClick;
            OnPrimaryButtonClick = onPrimaryButtonClick;
            OnSecondaryButtonClick = onSecondaryButtonClick;
			Image = itemView.FindViewById<ImageView>(Resource.Id.inAppNotificationImage);
			Caption = itemView.FindViewById<TextView>(Resource.Id.inAppSubjectTextView);
			Body = itemView.FindViewById<TextView>(Resource.Id.inAppBodyTextView);
			ExpirationTextView = itemView.FindViewById<TextView>(Resource.Id.inAppDateTextView);
			UnreadIndicatorView = itemView.FindViewById<View>(Resource.Id.unreadIndicatorView);
			PrimaryButton = itemView.FindViewById<Button>(Resource.Id.inAppActionOneButton);
			SecondaryButton = itemView.FindViewById<Button>(Resource.Id.inAppActionTwoButton);
			MainContainer = itemView.FindViewById<LinearLayout>(Resource.Id.inAppSubLayout);

			// AdapterPosition is read when the click happens, so the callback gets the item's
			// current position after any inserts or removals.
			MainContainer.Click += (sender, e) =>
			{
				OnClick?.Invoke(AdapterPosition);
			};

			PrimaryButton.Click += (sender, e) =>
			{
				OnPrimaryButtonClick?.Invoke(AdapterPosition);
			};

			SecondaryButton.Click += (sender, e) =>
			{
				OnSecondaryButtonClick?.Invoke(AdapterPosition);
			};

            SetStyles();
        }

        private void SetStyles()
        {
            ButtonStyles.SetPrimaryStyle(PrimaryButton);
			ButtonStyles.SetPrimaryStyle(SecondaryButton);
        }

		/// <summary>
		/// Binds every field on each call, because holders are recycled; a null vm clears the texts
		/// and hides both buttons.
		/// </summary>
		public void SetUi(InAppNotificationViewModel vm)
		{
			Caption.Text = vm?.SubjectLine;
			Body.Text = vm?.Message;
			ExpirationTextView.Text = vm?.ExpirationDateFormattedWithLabel;
			UnreadIndicatorView.Visibility = (vm?.IsRead == true) ? ViewStates.Gone : ViewStates.Visible;

			PrimaryButton.Text = vm?.PrimaryButtonText;
			PrimaryButton.Visibility = (vm?.HasPrimaryButton == true) ? ViewStates.Visible : ViewStates.Gone;

			SecondaryButton.Text = vm?.SecondaryButtonText;
			SecondaryButton.Visibility = (vm?.HasSecondaryButton == true) ? ViewStates.Visible : ViewStates.Gone;

			// Weighted to equally distribute buttons when there are both, so that a shorter text button doesn't take extra width away from the other button.
			// Only do this when the text is longer than ButtonShortTextLength
			PrimaryButton.LayoutParameters = new LinearLayout.LayoutParams(
				LinearLayout.LayoutParams.WrapContent,
				LinearLayout.LayoutParams.WrapContent, (vm?.HasPrimaryButton == true && vm?.HasSecondaryButton == true && vm?.PrimaryButtonText.Length > ButtonShortTextLength) ? 1 : 0);

			SecondaryButton.LayoutParameters = new LinearLayout.LayoutParams(
				LinearLayout.LayoutParams.WrapContent,
				LinearLayout.LayoutParams.WrapContent, (vm?.HasPrimaryButton == true && vm?.HasSecondaryButton == true && vm?.SecondaryButtonText.Length > ButtonShortTextLength) ? 1 : 0);

			// Clearing the image with no URL stops a recycled holder from showing the previous
			// item's picture.
			if (string.IsNullOrWhiteSpace(vm?.ImageUrl))
			{
				Image.SetImageDrawable(null);
			}
			else
			{
				// The loading icon is shown until FFImageLoading replaces it; a load error is only
				// logged, so the icon stays in place.
				Image.SetImageResource(Resource.Drawable.loading_icon);
				ImageService.Instance
					.LoadUrl(vm.ImageUrl)
					
					.Error((ex) =>
					{
						Console.WriteLine(ex);
					})
					.Into(Image);
			}
		}
	}
}
