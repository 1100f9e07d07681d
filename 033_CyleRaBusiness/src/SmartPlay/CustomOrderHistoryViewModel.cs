/*
 * Builds the order history list from order summaries. It makes two sections, active orders first
 * and then past orders. Each section starts with a header item and then holds either one cell per
 * matching order or a single empty-state message. The list can be limited to the configured main
 * facility. Tapping a cell opens the order. SmartPlay orders open directly. Any other order is
 * fetched from the online store order service and opened as a gift certificate or membership
 * order, based on its notes.
 */
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderHistory;
using Cylera.Smart.Play.Model.DataContracts;
using System.Collections.Generic;
using System;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Store;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Model;

namespace CyleRa.Business.SmartPlay
{
    public class CustomOrderHistoryViewModel : OrderHistoryViewModel
    {
        /// <summary>
        /// These three values are compared against notes after ToLower, so matching ignores case
        /// but only looks at the start of the note.
        /// </summary>
        private readonly string GiftNotes = "gift";
        private readonly string MembershipNotes = "membership";
        private readonly string SmartPlayNotes = "smartplay";

        public CustomOrderHistoryViewModel(ICustomOrderHistoryViewManager viewManager, ISmartPlayOrderService orderService, ISmartPlayVendorService vendorService) : base(viewManager, orderService, vendorService)
        {
        }

        /// <summary>
        /// Casts the base view manager to the custom interface for the gift and membership screens.
        /// It is null if the cast fails.
        /// </summary>
        protected ICustomOrderHistoryViewManager ViewManager => viewManager as ICustomOrderHistoryViewManager;

        private long? ConfigFacilityId => CyleraConfigConstant.MainFacilityId;
    
        protected override void OnGetOrderHistoryResponse(object sender, OrderSummariesResponse orderSummariesResponse)
        {
            List<OrderHistoryItem> orderHistoryItems = new List<OrderHistoryItem>();
            
            // Filtering applies only when the view asks for it and a main facility id is
            // configured. This is also why ConfigFacilityId.Value can be read safely in the query.
            bool isFilterByFacility = viewManager.FilterByActiveFacility && ConfigFacilityId != null;
            List<OrderHistoryItem> activeOrdersItems = GetOrdersItems(orderSummariesResponse, true, isFilterByFacility);
            List<OrderHistoryItem> pastOrdersItems = GetOrdersItems(orderSummariesResponse, false, isFilterByFacility);
           
            orderHistoryItems.AddRange(activeOrdersItems);
            orderHistoryItems.AddRange(pastOrdersItems);

            InvokeActionOnMainThread(() => viewManager.OnOrderHistoryResult(orderHistoryItems));
            // The busy flag is cleared right after the result is queued for the main thread,
            // without waiting for the view to draw it.
            IsBusy(false);
        }

        private List<OrderHistoryItem> GetOrdersItems(OrderSummariesResponse orderSummariesResponse, bool isActiveOrders, bool filterByFacility)
        {
            List<OrderHistoryItem> orderHistoryItems = new List<OrderHistoryItem>();

            OrderHistoryHeaderItem headerItem = new OrderHistoryHeaderItem(isActiveOrders ? CommonText.OrderListHeaderActive : CommonText.OrderListHeaderPast);
            orderHistoryItems.Add(headerItem);

            // Order status id 2 puts an order in the past section, and any other id puts it in the
            // active section, so every order lands in exactly one section. A null order list gives
            // null here and leads to the empty-state message.
            List<OrderListResponse> ordersList = orderSummariesResponse.ResponseOrderList?.Where(o => ((isActiveOrders && o.OrderStatus.Id != 2) || (!isActiveOrders && o.OrderStatus.Id == 2)) && (!filterByFacility || o.FacilityId == ConfigFacilityId.Value)).ToList();
            if (ordersList == null || ordersList.Count == 0)
            {
                OrderHistoryMessageItem messageItem = new OrderHistoryMessageItem(isActiveOrders ? CommonText.OrderListActiveOrderMessage : CommonText.OrderListPastOrderMessage);
                orderHistoryItems.Add(messageItem);
            }
            else
            {
                foreach (OrderListResponse orderSummary in ordersList)
                {
                    string orderId = orderSummary.OrderId;
                    // Date and time are formatted separately, for example the date as day, month,
                    // two-digit day and year, and the time as "h:mm tt" such as "3:05 PM".
                    string orderDate = orderSummary.DateCreated.ToString("ddd, MMM dd, yyyy");
                    string orderTime = orderSummary.DateCreated.ToString("h:mm tt");
                    OrderHistoryCellItem cellItem = new OrderHistoryCellItem(orderId, orderSummary.OrderNumber, orderDate, orderTime, orderSummary.OrderStatus.Name, isActiveOrders, () => ShowOrder(orderId, orderSummary.FacilityId, orderSummary.Note));
                    orderHistoryItems.Add(cellItem);
                }
            }

            return orderHistoryItems;
        }

        /// <summary>
        /// EnableClickAction is switched off on the first tap, so further taps are ignored until it
        /// is turned back on.
        /// </summary>
        protected void ShowOrder(string orderId, int facilityId, string notes)
        {
            if (EnableClickAction)
            {
                EnableClickAction = false;
                // Notes beginning with "smartplay" open the order straight away without loading
                // it.
                if (notes?.ToLower()?.StartsWith(SmartPlayNotes) == true)
                {
                    viewManager.ShowOrder(orderId, facilityId);
                }
                else
                {
                    var orderService = Locator.Get<IOnlineStoreOrderService>();
                    Task.Run(async () => 
                    {
                        // The order is loaded on the thread pool, and the screen is opened on the
                        // main thread once its notes are known.
                        ProductOrder order = await orderService.GetOrderDetailsFromCacheOrLoadAsync(facilityId, orderId);
                        string orderNotes = order.Notes?.ToLower();

                        // The gift check runs first, so a note starting with "gift" never reaches
                        // the membership check. If the notes match neither prefix, no screen is
                        // opened.
                        bool isGiftOrder = orderNotes?.StartsWith(GiftNotes) ?? false;
                        if (isGiftOrder)
                        {
                            InvokeActionOnMainThread(() => ViewManager.ShowGiftCertificateOrder(orderId, facilityId));
                            return;
                        }

                        bool isMembershipOrder = orderNotes?.StartsWith(MembershipNotes) ?? false;
                        if (isMembershipOrder)
                        {
                            InvokeActionOnMainThread(() => ViewManager.ShowMembershipOrder(orderId, facilityId));
                        }
                    });
                }
            }
        }
    }
}
