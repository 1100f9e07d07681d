/*
 * Base screen for the notifications list, leaving navigation and the service provider to
 * subclasses. OnCreate builds the NotificationsViewModel with this fragment as its view manager.
 * OnStart and pull-to-refresh ask it to load, and it answers through OnNotificationResult, the
 * error methods and OnUserNotAuthenticatedError, each of which attaches one of three adapters to
 * the same RecyclerView. Swipes on friend-request and invite rows come back through
 * OnRecyclerViewSwipedAction, which drops the row and tells the view model to reject it. OnDestroy
 * disposes the view model.
 */
using Android.OS;
using Android.Views;
using CyleRa.Social.ViewModels.Notifications;
using CyleRa.Mobile.Social.Droid;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Social.ViewModels.Base;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Widget;
using CyleRa.Social.Droid.Friends;
using AndroidX.AppCompat.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Social.Droid.Notifications.Adapters;

namespace CyleRa.Social.Droid.Notifications
{
	public abstract class BaseNotificationFragment : BaseSocialModuleFragment, INotificationItemsViewManager, ISwipeControllerActions
	{
		protected NotificationsViewModel viewModel;
		protected RecyclerView recyclerView;
		protected LinearLayoutManager layoutManager;
		protected SwipeRefreshLayout swipeRefreshLayout;
		protected AuthenticationRequiredAdapter authenticationRequiredAdapter;
		protected NotificationAdapter notificationAdapter;
		protected NotificationErrorAdapter notificationErrorAdapter;
		protected SwipeController swipeController;
		protected ItemTouchHelper itemTouchHelper;
		/// <summary>
		/// This is read in OnCreate, so subclasses must have it ready by then.
		/// </summary>
		public abstract INotificationsServiceProvider ServiceProvider { get; }

		protected BaseNotificationFragment()
		{

		}
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetupViewmodel();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_notification_view, container, false);
			SetupToolbar(view);
			SetupRecyclerview(view);
			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			// Loading runs on every start, so returning to the screen refreshes the list.
			viewModel.LoadNotifications(false, false);
		}

		public abstract void OnFindFriendsClicked();
		public abstract void OnAcceptInviteToPay(int facilityId, int primaryReservationId);

		public abstract void ShowCourseDetails(int facilityId, string facilityName);
		public abstract void ShowProfile(long profileId);
		public abstract void ShowLogin();
		public abstract void ShowReservationDetails(long reservationId, bool isSplitPayment);


		protected virtual void SetupViewmodel()
		{
			viewModel = new NotificationsViewModel(this, ServiceProvider);
			viewModel.Initialize();
		}


		protected virtual void SetupToolbar(View view)
		{
			var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
			var toolbarTitle = toolbar.FindViewById<TextView>(Resource.Id.toolbarTitle);
			toolbarTitle.Text = CommonText.NotificationsTitle;
		}

		protected virtual void SetupRecyclerview(View view)
		{
			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
			layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
			recyclerView.SetLayoutManager(layoutManager);

			swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
			SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefreshLayout);
			swipeRefreshLayout.Refresh += (sender, e) =>
			{
				viewModel.LoadNotifications(false, false);
			};

			// The adapters and swipe helper are created with the view, but the adapter actually
			// shown is chosen later by the view model callbacks. The login row's tap calls
			// ShowLogin.
			authenticationRequiredAdapter = new AuthenticationRequiredAdapter();
			authenticationRequiredAdapter.SetAction(ShowLogin);
			notificationAdapter = new NotificationAdapter();
			notificationErrorAdapter = new NotificationErrorAdapter();
			swipeController = new SwipeController();
			swipeController.Initialize(this);
			// ItemTouchHelper drives SwipeController's callbacks for this RecyclerView, and
			// SwipeController reports swipes back to this fragment.
			itemTouchHelper = new ItemTouchHelper(swipeController);
			itemTouchHelper.AttachToRecyclerView(recyclerView);
		}

		public virtual void OnNotificationResult(List<NotificationItem> list, bool loadingMore)
		{
			// Re-enables refresh in case the signed-out state had turned it off.
			swipeRefreshLayout.Enabled = true;
			notificationAdapter.SetItems(list, loadingMore);
			// If the notification adapter is already attached, SwapAdapter rebinds it without
			// recycling the current views first; otherwise it replaces the error or login adapter.
			if (recyclerView.GetAdapter() is NotificationAdapter)
			{
				recyclerView.SwapAdapter(notificationAdapter, false);
			}
			else
			{
				recyclerView.SetAdapter(notificationAdapter);
				RefreshViewAdapterSafely(recyclerView);
			}
		}


		public virtual void OnApiErrorMessage(string message)
		{
			SetErrorMessage(message);
		}

		public virtual void OnErrorMessage(string message)
		{
			SetErrorMessage(message);
		}

		protected virtual void SetErrorMessage(string message)
		{
			swipeRefreshLayout.Enabled = true;
			notificationErrorAdapter.SetErrorMessage(message);
			recyclerView.SetAdapter(notificationErrorAdapter);
			RefreshViewAdapterSafely(recyclerView);
		}

		public virtual void OnUserNotAuthenticatedError(System.Action showLoginAction,
			string notificationsLoginTitle, string notificationsLoginSubTitle, string notificationsLoginBtn)
		{
			// Pull-to-refresh is turned off while signed out. The login row takes its texts from
			// NotificationEmptyViewHolder, and its tap calls ShowLogin as set up in
			// SetupRecyclerview.
			swipeRefreshLayout.Enabled = false;
			recyclerView.SetAdapter(authenticationRequiredAdapter);
			RefreshViewAdapterSafely(recyclerView);
		}

		public virtual void IsBusy(object sender, bool isBusy)
		{
			swipeRefreshLayout.Refreshing = isBusy;
		}

		public virtual void ShowAcceptedInvitePopUp(Cylera.Social.Model.ReservationInviteDetail inviteDetail)
		{
			// IsGroupReservation is passed as the dialog's split-payment flag. This fragment
			// becomes the dialog's target, so its View button calls ShowReservationDetails here.
			var inviterName = FormattedTextHelper.FormatFullName(inviteDetail.InviterProfile);
			var facilityName = inviteDetail.ReservationDetail.FacilityDetail.Name;
			var date = inviteDetail.ReservationDetail.Time;
			AcceptedInvitePopUpDialogFragment.Show(
				 FragmentManager, inviteDetail.ReservationId, inviterName, facilityName, date, inviteDetail.ReservationDetail.IsGroupReservation, this);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
			viewModel.Dispose();
		}

		public void OnFriendRequestAccepted(string message, bool error)
		{
		}


		public void OnRecyclerViewSwipedAction(RecyclerView.ViewHolder viewHolder)
		{
			// A value of -1 marks that nothing was removed, either because the holder is another
			// type or because the item was not found in the list.
			var removeIndex = -1;
			var adapter = recyclerView.GetAdapter() as NotificationAdapter;
			if (viewHolder is FriendRequestNotificationViewHolder)
			{
				var holder = viewHolder as FriendRequestNotificationViewHolder;
				// The index is taken before Remove so that NotifyItemRemoved gets the row's old
				// position. For example, swiping row 3 of 6 removes index 3 and marks the rows
				// from index 3 onward as changed.
				removeIndex = adapter.GetItems().IndexOf(holder.GetItem());
				adapter.GetItems().Remove(holder.GetItem());
				var friendRequestId = holder.GetItem().FriendRequest.FriendRequestId;
				// The row leaves the list at once, and the reject request goes to the view model
				// afterwards.
				viewModel.RejectFriendRequest(friendRequestId);
			}
			else if (viewHolder is InvitePlayNotificationViewHolder)
			{
				var holder = viewHolder as InvitePlayNotificationViewHolder;
				removeIndex = adapter.GetItems().IndexOf(holder.GetItem());
				adapter.GetItems().Remove(holder.GetItem());
				viewModel.RejectInvitationRequest(holder.GetItem());
			}

			if (removeIndex != -1)
			{
				adapter.NotifyItemRemoved(removeIndex);
				adapter.NotifyItemRangeChanged(removeIndex, adapter.ItemCount);
			}
		}
	}
}
