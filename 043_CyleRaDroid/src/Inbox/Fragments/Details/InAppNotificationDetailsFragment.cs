/*
 * Shows the details of one in-app notification. OnCreate reads the notification id and zone from
 * the fragment arguments, builds a view model with this fragment as its view manager, and starts
 * InitAsync on a worker thread without awaiting it. Loading may finish before or after the view
 * exists, so SetupViewWithData redraws only while _viewIsAlive is true, and OnNotificationUpdated
 * sends redraws to the UI thread. While the view lives, the action bar shows a centred custom
 * title. OnDestroyView puts back the standard title and up-arrow options.
 */
using System;
using System.Threading.Tasks;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;

using FFImageLoading;

using Cylera.Mobile.TeetimeResult.Droid.Helpers;

using CyleRa.Business;
using CyleRa.Business.Inbox;
using CyleRa.Business.Inbox.ViewManagers;
using CyleRa.Business.Inbox.ViewModels;
using CyleRa.Business.Inbox.ViewModels.Details;
using CyleRa.Droid.Base;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.Inbox.Fragments.Details
{
	public class InAppNotificationDetailsFragment : BaseFragment, IInAppNotificationDetailsViewManager
	{
		/// <summary>
		/// A character threshold. When both buttons are shown and a button's text is longer than
		/// this, that button gets layout weight 1; otherwise it gets 0.
		/// </summary>
		const int ButtonShortTextLength = 18;

		private InAppNotificationsService _notificationsService = Locator.Get<InAppNotificationsService>();

		public const string ArgsNotificationIdKey = "id";
		public const string ArgsNotificationZoneKey = "zone";
		private int _notificationId;
		private NotificationZoneType _zone;

		public ImageView Image { get; protected set; }
		public TextView Caption { get; protected set; }
		public TextView Body { get; protected set; }
		public TextView ExpirationTextView { get; protected set; }
		public Button PrimaryButton { get; protected set; }
		public Button SecondaryButton { get; protected set; }

		public InAppNotificationDetailsViewModel ViewModel { get; private set; }
		/// <summary>
		/// Set to true in OnCreateView once every view is found, and to false in OnDestroyView. It
		/// stops a late update from writing to views that no longer exist.
		/// </summary>
		private bool _viewIsAlive = false;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var args = Arguments;
			if (args != null)
			{
				// The id falls back to -1 when the key is missing. If there are no arguments at
				// all, both fields keep their defaults.
				_notificationId = args.GetInt(ArgsNotificationIdKey, -1);
				// The zone is stored in the bundle as an int and cast back to the enum here.
				_zone = (NotificationZoneType)args.GetInt(ArgsNotificationZoneKey, (int)NotificationZoneType.InAppNotification);
			}
			ViewModel = new InAppNotificationDetailsViewModel(_notificationsService, this);

			#pragma warning disable CS4014
			// The task is not awaited, and its warning is suppressed. Any exception from InitAsync
			// stays inside the unobserved task.
			Task.Run(async () =>
			{
				await ViewModel.InitAsync(_notificationId, _zone);
			});
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			// This switches off redraws before the action bar is reset; the reset undoes the
			// ShowCustom mode set by SetCustomActionBar.
			_viewIsAlive = false;
			(Activity as AppCompatActivity).SupportActionBar.DisplayOptions = (int)(Android.App.ActionBarDisplayOptions.HomeAsUp | Android.App.ActionBarDisplayOptions.ShowTitle);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var result = inflater.Inflate(Resource.Layout.fragment_in_app_notification_details, container, false);

			Image = result.FindViewById<ImageView>(Resource.Id.image);
			Body = result.FindViewById<TextView>(Resource.Id.message);
			ExpirationTextView = result.FindViewById<TextView>(Resource.Id.expiration_date);
			PrimaryButton = result.FindViewById<Button>(Resource.Id.primary_button);
			SecondaryButton = result.FindViewById<Button>(Resource.Id.secondary_button);

			// Reads the notification when the button is clicked. Nothing happens if it has not
			// loaded yet, if the command is null, or if CanExecute returns false.
			PrimaryButton.Click += (sender, e) =>
			{
				var command = ViewModel.Notification?.PrimaryButtonCommand;
				if (command?.CanExecute(null) == true)
				{
					command.Execute(null);
				}
			};
			SecondaryButton.Click += (sender, e) =>
			{
				var command = ViewModel.Notification?.SecondaryButtonCommand;
				if (command?.CanExecute(null) == true)
				{
					command.Execute(null);
				}
			};
	
			// Caption is assigned inside this method, so it must run before SetupViewWithData
			// writes Caption.Text.
			SetCustomActionBar();

			// Styles
			SetStyles();

			// Must be set before the next call, otherwise SetupViewWithData returns at once.
			_viewIsAlive = true;
			// Draws data that loaded before this view existed.
			SetupViewWithData();

			return result;
		}

		private void SetCustomActionBar()
		{
			var activity = Activity as AppCompatActivity;
			var actionBar = activity.SupportActionBar;
			actionBar.DisplayOptions = (int)(Android.App.ActionBarDisplayOptions.ShowCustom);
			// Inflated with no parent; its layout parameters are supplied through SetCustomView
			// below.
			var customViewContainer = LayoutInflater.Inflate(Resource.Layout.ia_action_bar_title, null);

			ActionBar.LayoutParams lp = new ActionBar.LayoutParams(ActionBar.LayoutParams.WrapContent, ActionBar.LayoutParams.WrapContent);
			lp.Gravity = (int)GravityFlags.CenterHorizontal;
			actionBar.SetCustomView(customViewContainer, lp);
			actionBar.SetDisplayHomeAsUpEnabled(true);
			Caption = (TextView)activity.SupportActionBar.CustomView.FindViewById(Resource.Id.action_bar_label);
		}

		private void SetStyles()
		{
			ButtonStyles.SetPrimaryStyle(PrimaryButton);
			ButtonStyles.SetPrimaryStyle(SecondaryButton);
		}

		private void SetupViewWithData()
		{
			if (!_viewIsAlive) return;

			var notification = ViewModel.Notification;

			// Notification is null until loading completes. The null-conditional reads then leave
			// the texts null, and both buttons are Gone.
			Caption.Text = notification?.SubjectLine;
			Body.Text = notification?.Message;
			ExpirationTextView.Text = notification?.ExpirationDateFormattedWithLabel;
			PrimaryButton.Text = notification?.PrimaryButtonText;
			PrimaryButton.Visibility = notification?.HasPrimaryButton == true ? ViewStates.Visible : ViewStates.Gone;
			SecondaryButton.Text = notification?.SecondaryButtonText;
			SecondaryButton.Visibility = notification?.HasSecondaryButton == true ? ViewStates.Visible : ViewStates.Gone;
			// Same size buttons
			PrimaryButton.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, notification?.HasPrimaryButton == true
			                                                               && notification?.HasSecondaryButton == true
			                                                               && notification?.PrimaryButtonText.Length > ButtonShortTextLength
			                                                               ? 1 : 0);
			// Same rule as the primary button. With both buttons shown, a 25-character text gets
			// weight 1 and a 10-character one gets 0, so only the long button stretches.
			SecondaryButton.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, notification?.HasPrimaryButton == true
			                                                                 && notification?.HasSecondaryButton == true
			                                                                 && notification?.SecondaryButtonText.Length > ButtonShortTextLength
			                                                                 ? 1 : 0);

			// The placeholder is set first, and FFImageLoading then loads the URL into the same
			// ImageView. A load error is only written to the console.
			if (!string.IsNullOrWhiteSpace(notification?.ImageUrl))
			{
				Image.SetImageResource(Resource.Drawable.image_placeholder);
				ImageService.Instance.LoadUrl(notification.ImageUrl)
							.Error(ex => { Console.WriteLine(ex); })
				            .Into(Image);
			}
		}

		/// <summary>
		/// Passes the action to the Activity's InvokeActionOnUiThread helper. The method is
		/// virtual, so a subclass can change how work reaches the UI thread.
		/// </summary>
		public virtual void InvokeActionOnUiThread(Action action) => this.Activity.InvokeActionOnUiThread(action);

		public void OnNotificationUpdated()
		{
			// SetupViewWithData touches views, so it has to run on the UI thread. After
			// OnDestroyView the flag check turns it into a no-op.
			InvokeActionOnUiThread(SetupViewWithData);
		}
	}
}
