using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using CyleRa.SmartPlay.WebApi.Contracts;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
	/// <summary>
	/// Landing page view model (MVVM).
	/// <seealso cref="System.IDisposable" />
	/// </summary>
	public class LandingPageViewModel : IDisposable
	{
		/// <summary>
		/// The view manager
		/// </summary>
		protected ILandingPageViewManager viewManager;

		/// <summary>
		/// The landing page service
		/// </summary>
		protected readonly ISmartPlayLandingPageService landingPageService;

		/// <summary>
		/// Gets or sets a value indicating whether [enable action click].
		/// </summary>
		public bool EnableActionClick { get; set; }

		/// <summary>
		/// Gets the upcoming reservation item.
		/// </summary>
		public MenuReservationItem UpcomingReservationsItem { get; private set; }

		/// <summary>
		/// Gets the active facility identifier.
		/// </summary>
		protected long? ActiveFacilityId => landingPageService?.VendorService?.ActiveFacility?.ID;

		/// <summary>
		/// Initializes a new instance of the <see cref="LandingPageViewModel"/> class.
		/// </summary>
		/// <param name="viewManager">The view manager.</param>
		/// <param name="landingPageService">The landing page service.</param>
		/// <exception cref="ArgumentNullException">
		/// viewManager
		/// or
		/// landingPageService
		/// </exception>
		public LandingPageViewModel(ILandingPageViewManager viewManager
			, ISmartPlayLandingPageService landingPageService)
		{
			this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
			this.landingPageService = landingPageService ?? throw new ArgumentNullException(nameof(landingPageService));
		}

		/// <summary>
		/// Subscribes the events.
		/// </summary>
		public virtual void SubscribeEvents()
		{
			landingPageService.LoadLandingPageResponse += OnLoadLandingPageResponse;
			landingPageService.Error += OnErrorResponse;
			landingPageService.FacilityNotFoundError += OnFacilityNotFoundResponse;
			// The same handler instances are removed in UnsubscribeEvents. Calling SubscribeEvents
			// twice attaches the handlers twice.
			landingPageService.VendorService.Error += OnErrorVendor;
		}

		/// <summary>
		/// Unsubscribes the events.
		/// </summary>
		public virtual void UnsubscribeEvents()
		{
			landingPageService.LoadLandingPageResponse -= OnLoadLandingPageResponse;
			landingPageService.Error -= OnErrorResponse;
			landingPageService.FacilityNotFoundError -= OnFacilityNotFoundResponse;
			landingPageService.VendorService.Error -= OnErrorVendor;
		}

		/// <summary>
		/// Occurs when [on error vendor].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Exception"/> instance containing the event data.</param>
		protected virtual void OnErrorVendor(object sender, Exception e)
		{
			IsBusy(false);

			// API errors are passed through unchanged. Any other vendor failure is wrapped so that
			// OnError treats it as a vendor error.
			if(e is SmartPlaySimpleApiException)
			{
				OnError(e);
				return;
			}

			OnError(new VendorException(e));
		}

		/// <summary>
		/// Occurs when [on error response].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Exception"/> instance containing the event data.</param>
		protected virtual void OnErrorResponse(object sender, Exception e)
		{
			IsBusy(false);
			OnError(e);
		}

		/// <summary>
		/// The requested facility is not nearby. The landing page response still follows, without
		/// a facility.
		/// </summary>
		public virtual void OnFacilityNotFoundResponse(object sender, EventArgs e)
		{
			IsBusy(false);
		}

		/// <summary>
		/// Called when [error].
		/// </summary>
		/// <param name="ex">The ex.</param>
		protected virtual void OnError(Exception ex)
		{
			// Errors that match no case below, including API and vendor errors, fall back to the
			// generic unknown error text.
			string message = CommonText.ErrorUnknown;

			switch (ex)
			{
				case SmartPlaySimpleApiException _:
					// Nothing to do for now
					break;
				case VendorException _:
					// Nothing to do for now
					break;
				case SmartPlayCourseSettingsException _:
					message = CommonText.ErrorUnknownCourseSettings;
					break;
				case SmartPlayReservationException _:
					message = CommonText.ErrorUnknownReservations;
					break;
			}

			// The message is shown on the main thread because error events may arrive from a
			// background thread.
			InvokeActionOnMainThread(() => viewManager.ShowError(message, ex));
		}

		/// <summary>
		/// Taps are allowed from the start; Load allows them again on every load.
		/// </summary>
		public virtual void Initialize()
		{
			EnableActionClick = true;
		}

		/// <summary>
		/// Without the location permission no course can be found, so the page shows only the
		/// permission item, whose button opens the app settings.
		/// </summary>
		public virtual void LoadLocationPermissionError()
		{
			IsBusy(false);
			List<Data.LandingPageItem> landingPageItemList = new List<Data.LandingPageItem>
			{
				new Data.PermissionCheckItem(CommonText.PermissionModalTitle
					, CommonText.PermissionModalMessagesCallPhone
					, CommonText.PermissionModalAppSettingsButton
					, () => InvokeActionOnMainThread(() => viewManager.ShowAppSettings())
					, System.Drawing.Color.Black)
			};
			InvokeActionOnMainThread(() => viewManager.OnLandingPageResult(landingPageItemList));
		}

		/// <summary>
		/// Loads data to screen.
		/// </summary>
		public virtual void Load()
		{
			// Busy is turned on here and turned off when the response arrives or an error event
			// fires.
			IsBusy(true);
			EnableActionClick = true;
			landingPageService.LoadLandingPage(viewManager.FacilityId);
		}

		/// <summary>
		/// Called when [load landing page response].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="landingPageResponse">The landing page response.</param>
		protected virtual void OnLoadLandingPageResponse(object sender, LandingPageResponse landingPageResponse)
		{
			// A null response shows nothing new; only the busy state set by Load is cleared.
			if (landingPageResponse == null)
			{
				IsBusy(false);
				return;
			}

			// Create the list of items to show on landing page.
			List<Data.LandingPageItem> landingPageItemList = new List<Data.LandingPageItem>();

			// Only orders placed at the currently active facility are listed; an absent order list
			// yields an empty list rather than null. The filter reads the active facility at call
			// time, so switching course changes which orders show on the next load.
			List<OrderListResponse> orders = landingPageResponse?.LatestOrders?.ResponseOrderList?
													.Where(o => o.FacilityId == landingPageService?.VendorService?.ActiveFacility?.ID)
													.ToList() ?? new List<OrderListResponse>();

			if (orders.Count > 0)
			{
				// Newest first. For example, orders created at 10:05, 09:40 and 11:15 are shown in
				// the order 11:15, 10:05, 09:40.
				List<OrderListResponse> orderedOrders = orders.OrderByDescending(o => o.DateCreated).ToList();

				foreach (OrderListResponse order in orderedOrders)
				{
					string orderId = $"Order #{order?.OrderNumber}";
					bool isImportantOnly = landingPageService.GeneralProvider.GetSettingEnabled(SmartPlaySetting.IMPORTANT_ORDER_STATUSES_ONLY);
					// The status setting is read again for every order, so a change made during
					// the loop can apply to later orders only.
					var orderDetail = landingPageService.OrderService.GetOrderDetailAsync(order?.OrderId, order.FacilityId, isImportantOnly);
					// Reading Result blocks the calling thread until each order detail request
					// completes, one order at a time. A detail that could not be had (null) shows
					// the default status.
					string orderStatus = OrderStatus(orderDetail.Result?.OrderStatus ?? default);

					Data.LatestOrderCellItem menuLatestOrderItem = new Data.LatestOrderCellItem(orderId
						, orderStatus
						, System.Drawing.Color.Black
						, CommonText.LandingPageViewOrderDetails
						, () => ShowOrder(order.OrderId, order.FacilityId));

					landingPageItemList.Add(menuLatestOrderItem);
				}
			}

			// The course card is shown, and ordering offered, only for a facility with menus; the
			// menu's categories are picked on the menu screen.
			bool isSmartPlayMenuEnabled = landingPageResponse.FacilityDetail != null && landingPageResponse.Menus?.Count > 0;
			if (isSmartPlayMenuEnabled)
			{
				// A null NotAtThisCourse item means the card offers no option to switch course.
				Data.CourseGeneralInfoItem courseItem = new Data.CourseGeneralInfoItem(landingPageResponse.FacilityDetail.Name
					, landingPageResponse.FacilityDetail.Address?.FullAddress()
					, landingPageResponse.FacilityDetail.ThumbnailImagePath
					, CommonText.LandingPageFoodAndBeverageText
					, CommonText.LandingPageFoodAndBeverageDescription
					, NotAtThisCourse()
					, System.Drawing.Color.Black)
				{
					IsSmartPlayMenuEnabled = true
				};

				landingPageItemList.Add(courseItem);
			}

			InvokeActionOnMainThread(() => viewManager.DisplaySmartPlayMenuButtons(isSmartPlayMenuEnabled, CommonText.LandingPageStartOrderButton, CommonText.LandingPageExploreMenuButton));
			InvokeActionOnMainThread(() => viewManager.OnLandingPageResult(landingPageItemList));

			IsBusy(false);
		}

		/// <summary>
		/// Loads the image.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="loadImageAction">The load image action.</param>
		/// <param name="backupAction">The backup action.</param>
		protected virtual void LoadImage(MenuItemGroup item, Action<TaskCompletionSource<bool>, string> loadImageAction, Action backupAction)
		{
			// The loading runs in the background so the caller is not blocked. Because the task is
			// not awaited, any exception it throws goes unobserved.
			Task.Run(async () =>
			{
				await LoadImageAsync(item, loadImageAction, backupAction);
			});
		}

		/// <summary>
		/// Loads the image asynchronous.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <param name="loadImageAction">The load image action.</param>
		/// <param name="backupAction">The backup action.</param>
		/// <returns></returns>
		protected virtual async Task LoadImageAsync(MenuItemGroup item, Action<TaskCompletionSource<bool>, string> loadImageAction, Action backupAction)
		{
			var urls = item?.GetOrderedImageUrls();

			if (urls == null)
			{
				backupAction?.Invoke();
				return;
			}

			// URLs are tried in the order they are returned, and loading stops at the first one
			// that reports success. The backup action runs only if every URL fails or none are
			// available.
			foreach (var url in urls)
			{
				if (await LoadImageFromUrlAsync(url, loadImageAction))
				{
					return;
				}
			}

			backupAction?.Invoke();
		}

		/// <summary>
		/// Loads the image URL asynchronous.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <param name="loadImageAction">The load image action.</param>
		/// <returns></returns>
		protected virtual Task<bool> LoadImageFromUrlAsync(string url, Action<TaskCompletionSource<bool>, string> loadImageAction)
		{
			// The task completes only when loadImageAction sets a result on the source. If that
			// action is null or never sets a result, this await never finishes.
			TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();

			// Blank URLs are reported as failures at once, so the loop moves on to the next URL.
			if (string.IsNullOrWhiteSpace(url))
			{
				source.SetResult(false);
			}
			else
			{
				loadImageAction?.Invoke(source, url);
			}

			return source.Task;
		}

		/// <summary>
		/// Gets the not this course list.
		/// </summary>
		/// <returns></returns>
		protected IList<FacilityVendorDetail> GetNotThisCourseList()
		{
			// With no active facility, every nearby facility counts as another course. Note that
			// the list returned here may be the service's own instance rather than a copy.
			return landingPageService.VendorService.ActiveFacility != null
				? landingPageService.VendorService.NearByFacilities?.Where(x => x.ID != landingPageService.VendorService.ActiveFacility.ID).ToList()
				: landingPageService.VendorService.NearByFacilities;
		}

		/// <summary>
		/// Nots at this course.
		/// </summary>
		/// <returns></returns>
		protected virtual Data.NotAtThisCourseItem NotAtThisCourse()
		{
			// Switching course is offered only when other nearby courses exist and the view was
			// not opened for a fixed facility.
			if (GetNotThisCourseList()?.Count > 0 && !viewManager.FacilityId.HasValue)
			{
				return new Data.NotAtThisCourseItem(CommonText.LandingPageFindCourseAction, FindDifferentCourse, System.Drawing.Color.Black);
			}

			return null;
		}

		/// <summary>
		/// Orders the status.
		/// </summary>
		/// <param name="orderStatus">The order status.</param>
		/// <returns></returns>
		protected virtual string OrderStatus(CyleRa.SmartPlay.WebApi.Contracts.OrderStatus orderStatus) => orderStatus switch
		{
			CyleRa.SmartPlay.WebApi.Contracts.OrderStatus.Prepairing => CommonText.LandingPageMenuOrderStatesPreparing,
			CyleRa.SmartPlay.WebApi.Contracts.OrderStatus.OutForDelivery => CommonText.LandingPageMenuOrderStatesOutForDelivery,
			CyleRa.SmartPlay.WebApi.Contracts.OrderStatus.Completed => CommonText.LandingPageMenuOrderStatesDelivered,
			_ => CommonText.LandingPageMenuOrderStatesDefault
		};

		/// <summary>
		/// Shows the order.
		/// </summary>
		/// <param name="orderId">The order identifier.</param>
		/// <param name="facilityId">The facility identifier.</param>
		protected virtual void ShowOrder(string orderId, int facilityId)
		{
			if (EnableActionClick)
			{
				// The guard is cleared before navigating, so a second tap made during navigation
				// is ignored.
				EnableActionClick = false;
				viewManager?.ShowOrder(orderId, facilityId);
				landingPageService.UpdateDevicePosition();
			}
		}

		/// <summary>
		/// Shows the all orders.
		/// </summary>
		protected virtual void ShowAllOrders()
		{
			if (EnableActionClick)
			{
				EnableActionClick = false;
				viewManager?.ShowAllOrders();
			}
		}

		/// <summary>
		/// Check in to the active facility.
		/// </summary>
		public virtual void CheckIn() => landingPageService.CheckIn();

		/// <summary>
		/// Finds the different course.
		/// </summary>
		public virtual void FindDifferentCourse()
		{
			IsBusy(true);

			List<BaseNearbyCourse> nearbyCourseList = new List<BaseNearbyCourse>();

			IList<FacilityVendorDetail> notThisCourseList = GetNotThisCourseList();

			if (notThisCourseList?.Count > 0)
			{
				foreach (var item in notThisCourseList)
				{
					NearbyCourseItem course = new NearbyCourseItem(item.ThumbnailImagePath
						, item.Name
						, AddressWrapper.FullAddress(item.Address)
						, () => NearbyCourseAction(item));

					nearbyCourseList.Add(course);
				}

				InvokeActionOnMainThread(() => viewManager.FindDifferentCourse(nearbyCourseList));
			}

			// Busy is cleared even when there are no other courses, in which case nothing is
			// shown.
			IsBusy(false);
		}

		/// <summary>
		/// Nearbies the course action.
		/// </summary>
		/// <param name="item">The item.</param>
		protected virtual void NearbyCourseAction(FacilityVendorDetail item)
		{
			// Reloading is needed only when a different course is chosen. This line assumes an
			// active facility exists and throws if there is none.
			var reload = item != null && landingPageService.VendorService.ActiveFacility.ID != item.ID;
			landingPageService.VendorService.ActivateFacility(item);
			InvokeActionOnMainThread(() => viewManager.BackToLandingPage(reload));
		}

		/// <summary>
		/// Activates the facility and opens its menu.
		/// </summary>
		protected virtual void TryToActivateAndGoToMenu(FacilityDetailWithStatus facilityDetail, bool goBackToHomeTab = false)
		{
			landingPageService.VendorService.ActivateFacility(facilityDetail?.FacilityDetail);
			InvokeActionOnMainThread(() => viewManager?.ShowMenu());
		}

		/// <summary>
		/// Invoke an action on main thread.
		/// </summary>
		/// <param name="action">The action.</param>
		protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);

		/// <summary>
		/// Called when is busy.
		/// </summary>
		/// <param name="isBusy">if set to <c>true</c> [is busy].</param>
		protected virtual void IsBusy(bool isBusy)
		{
			InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
		}

		/// <summary>
		/// Restarts the smart play session.
		/// </summary>
		public virtual void RestartSmartPlaySession()
		{
			landingPageService?.GeneralProvider?.RestartSmartPlaySession();
		}

		/// <summary>
		/// Tracks the sponsor.
		/// </summary>
		public virtual void TrackSponsor()
		{
			landingPageService.GeneralProvider.TrackFoodAndBeverageSponsorShowing();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public virtual void Dispose()
		{
			UnsubscribeEvents();
			// This runs after unsubscribing. Any later call that goes through viewManager without
			// a null check will throw.
			viewManager = null;
		}
	}
}
