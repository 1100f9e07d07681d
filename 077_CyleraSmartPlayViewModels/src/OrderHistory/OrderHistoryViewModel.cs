/*
 * Builds the grouped order history list for a platform view, and relays busy, error and navigation
 * requests to it through IOrderHistoryViewManager. Load asks the order service for history. The
 * reply arrives through the GetOrderHistoryResponse event, which is handled only after
 * SubscribeEvents has run, and is turned into a flat list of header, message and cell items.
 * Results, errors and busy state reach the view through InvokeActionOnMainThread, while ShowOrder
 * calls the view manager directly. EnableClickAction is shared state: Load sets it true and the
 * first cell tap clears it, so only one navigation happens per load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.ViewModels.OrderHistory
{
    /// <summary>
    /// Order History class.
    /// </summary>
    public class OrderHistoryViewModel : IDisposable
    {
        private DateTime? StartDate { get; set; }

        private DateTime? EndDate { get; set; }

        /// <summary>
        /// Gate for ShowOrder: while true, one tap gets through and sets it false, until the next
        /// Load or an outside setter turns it back on.
        /// </summary>
        public bool EnableClickAction { get; set; } = true;

        protected readonly IOrderHistoryViewManager viewManager;
        protected readonly ISmartPlayOrderService orderService;
        protected readonly ISmartPlayVendorService vendorService;

        public OrderHistoryViewModel(IOrderHistoryViewManager viewManager,
                                     ISmartPlayOrderService orderService,
                                     ISmartPlayVendorService vendorService)
        {
            // Each dependency is required; a null argument throws ArgumentNullException naming
            // that parameter.
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
            this.vendorService = vendorService ?? throw new ArgumentNullException(nameof(vendorService));
        }

        /// <summary>
        /// Gets the facility.
        /// </summary>
        /// <returns>The facility.</returns>
        public FacilityVendorDetail GetFacility()
        {
            return vendorService.ActiveFacility;
        }

        /// <summary>
        /// Subscribes the events.
        /// </summary>
        public virtual void SubscribeEvents()
        {
            // Calling this twice without unsubscribing attaches each handler twice, so one
            // response would build and deliver the list twice.
            orderService.GetOrderHistoryResponse += OnGetOrderHistoryResponse;
            orderService.Error += ShowError;
        }

        /// <summary>
        /// Unsubscribes the events.
        /// </summary>
        public virtual void UnsubscribeEvents()
        {
            orderService.GetOrderHistoryResponse -= OnGetOrderHistoryResponse;
            orderService.Error -= ShowError;
        }

        /// <summary>
        /// Load for the order history service
        /// </summary>
        public virtual void Load()
        {
            // The busy indicator stays on until OnGetOrderHistoryResponse or ShowError turns it
            // off, so both handlers must be subscribed for it to clear.
            IsBusy(true);
            EnableClickAction = true;
            orderService.GetOrderHistory(StartDate, EndDate);
        }

        /// <summary>
        /// Raises the get order history response event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="orderSummariesResponse">Order list result.</param>
        protected virtual void OnGetOrderHistoryResponse(object sender, OrderSummariesResponse orderSummariesResponse)
        {
            // The list is built in a fixed order: active header, active cells or a message, past
            // header, past cells or a message. Both headers are added on every response, even when
            // no orders came back.
            List<OrderHistoryItem> orderHistoryItems = new List<OrderHistoryItem>();

            OrderHistoryHeaderItem orderHistoryHeaderActiveItem = new OrderHistoryHeaderItem(CommonText.OrderListHeaderActive);
            orderHistoryItems.Add(orderHistoryHeaderActiveItem);

            // Facility filtering needs the view manager's flag plus an active facility with a
            // non-null ID; if any of these is missing, orders from every facility are listed.
            var filterByFacilityEnabled = viewManager.FilterByActiveFacility && vendorService?.ActiveFacility != null && vendorService.ActiveFacility.ID != null;

            // Orders whose status Id is not 2 go into the active section, and Where keeps the
            // response order. A null ResponseOrderList leaves activeOrders null, which the check
            // below treats like an empty list.
            var activeOrders = filterByFacilityEnabled ? orderSummariesResponse.ResponseOrderList?.Where(o => o.OrderStatus.Id != 2 && o.FacilityId == vendorService.ActiveFacility.ID).ToList()
                : orderSummariesResponse.ResponseOrderList?.Where(o => o.OrderStatus.Id != 2).ToList();

            if (activeOrders == null || activeOrders.Count == 0)
            {
                OrderHistoryMessageItem orderHistoryActiveMessageItem = new OrderHistoryMessageItem(CommonText.OrderListActiveOrderMessage);
                orderHistoryItems.Add(orderHistoryActiveMessageItem);
            }
            else
            {
                foreach (var orderSummary in activeOrders)
                {
                    var orderId = orderSummary.OrderId;
                    // Uses custom format patterns, giving abbreviated weekday, abbreviated month,
                    // two-digit day and four-digit year, then the hour without a leading zero,
                    // minutes and the AM/PM designator, with names from the current culture.
                    var formattedDate = orderSummary.DateCreated.ToString("ddd, MMM dd, yyyy");
                    var time = orderSummary.DateCreated.ToString("h:mm tt");
                    // The lambda captures this iteration's orderId and orderSummary, so a tap
                    // opens the order of that cell and its facility; true marks the cell as
                    // active.
                    var item = new OrderHistoryCellItem(orderId,
                                                        orderSummary.OrderNumber,
                                                        formattedDate,
                                                        time,
                                                        orderSummary.OrderStatus.Name,
                                                        true,
                                                        () => ShowOrder(orderId, orderSummary.FacilityId));
                    orderHistoryItems.Add(item);
                }
            }

            OrderHistoryHeaderItem orderHistoryHeaderPastItem = new OrderHistoryHeaderItem(CommonText.OrderListHeaderPast);
            orderHistoryItems.Add(orderHistoryHeaderPastItem);

            // Status Id 2 selects past orders under the same facility rule, so a listed order
            // shows up in only one of the two sections.
            var pastOrders = filterByFacilityEnabled ? orderSummariesResponse.ResponseOrderList?.Where(o => o.OrderStatus.Id == 2 && o.FacilityId == vendorService.ActiveFacility.ID).ToList()
                : orderSummariesResponse.ResponseOrderList?.Where(o => o.OrderStatus.Id == 2).ToList();

            if (pastOrders == null || pastOrders.Count == 0)
            {
                OrderHistoryMessageItem orderHistoryPastMessageItem = new OrderHistoryMessageItem(CommonText.OrderListPastOrderMessage);
                orderHistoryItems.Add(orderHistoryPastMessageItem);
            }
            else
            {
                foreach (var orderSummary in pastOrders)
                {
                    var orderId = orderSummary.OrderId;
                    var formattedDate = orderSummary.DateCreated.ToString("ddd, MMM dd, yyyy");
                    var time = orderSummary.DateCreated.ToString("h:mm tt");
                    // Built the same way as active cells, except that IsActive is false.
                    var item = new OrderHistoryCellItem(orderId,
                                                        orderSummary.OrderNumber,
                                                        formattedDate,
                                                        time,
                                                        orderSummary.OrderStatus.Name,
                                                        false,
                                                        () => ShowOrder(orderId, orderSummary.FacilityId));
                    orderHistoryItems.Add(item);
                }
            }

            // The finished list goes to the view on the main thread, and busy is cleared after the
            // list has been passed on.
            InvokeActionOnMainThread(() => viewManager.OnOrderHistoryResult(orderHistoryItems));

            IsBusy(false);
        }

        /// <summary>
        /// Shows the error.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Exception.</param>
        protected virtual void ShowError(object sender, Exception e)
        {
            // Clears busy before showing the error, so the indicator does not stay up after a
            // failed request.
            IsBusy(false);
            InvokeActionOnMainThread(() => viewManager.ShowError(e));
        }

        /// <summary>
        /// Triggered from the OrderHistoryViewModel cell then passes to Platform specific UI
        /// </summary>
        protected virtual void ShowOrder(string orderId, long facilityId)
        {
            // Taps are ignored while EnableClickAction is false. Clearing it before navigating
            // stops a second quick tap from opening an order again.
            if (EnableClickAction)
            {
                EnableClickAction = false;
                viewManager.ShowOrder(orderId, facilityId);
            }
        }

        /// <summary>
        /// Method for Platform specific UI to call back to UI thread
        /// </summary>
        protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);

        /// <summary>
        /// Tell Platform specific UI to show busy indicator
        /// </summary>
        /// <param name="isBusy"></param>
        protected virtual void IsBusy(bool isBusy)
        {
            // Passes this instance along with the flag, so the view manager receives the sender of
            // the busy change.
            InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
        }

        public void Dispose()
        {
            // Only detaches the two service handlers. Removing handlers that were never attached
            // has no effect, so Dispose is harmless before SubscribeEvents.
            UnsubscribeEvents();
        }
    }
}
