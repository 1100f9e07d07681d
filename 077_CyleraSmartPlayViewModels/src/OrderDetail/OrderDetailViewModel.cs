/*
 * Loads one order and turns the service response into an OrderDetail for the order detail or
 * confirmation screen. Load marks the view busy and starts LoadAsync on the thread pool. LoadAsync
 * reads the confirmation flag, order id and facility id from the view manager, fetches the order,
 * builds the item, fee and payment lists, resolves the delivery message, and posts the result
 * back. Every view call goes through InvokeActionOnMainThread because the work runs off the UI
 * thread. SubscribeEvents attaches the vendor-service handlers and Dispose detaches them.
 */
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Mobile.Services.IoC;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.ViewModels.OrderDetail
{
    public class OrderDetailViewModel : IDisposable
    {
        protected readonly IOrderDetailViewManager viewManager;
        protected readonly ISmartPlayOrderService orderService;
        protected readonly ISmartPlayVendorService vendorService;
        /// <summary>
        /// Resolved from the service locator on every access rather than injected.
        /// </summary>
        protected IGnGeneralProvider GeneralProvider => ServiceLocator.Get<IGnGeneralProvider>();

        public bool ShowMessage { get; set; }
        public bool ShowCourseImage { get; set; }
        public bool ShowOrderDelivered { get; set; }
        public FacilityVendorDetail ActiveFacility => vendorService?.ActiveFacility;

        public OrderDetailViewModel(IOrderDetailViewManager viewManager, ISmartPlayOrderService orderService, ISmartPlayVendorService vendorService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
            this.vendorService = vendorService ?? throw new ArgumentNullException(nameof(vendorService));
        }

        public virtual void SubscribeEvents()
        {
            vendorService.Error += VendorError;
            vendorService.GetFacilityDetailResponse += GetFacilityDetailResponse;
        }

        public virtual void UnsubscribeEvents()
        {
            vendorService.Error -= VendorError;
            vendorService.GetFacilityDetailResponse -= GetFacilityDetailResponse;
        }

        /// <summary>
        /// Moves the facility detail to the main thread before the view manager is updated with it.
        /// </summary>
        protected virtual void GetFacilityDetailResponse(object sender, FacilityDetail facilityDetail)
        {
            viewManager.InvokeActionOnMainThread(new Action(() => viewManager.UpdateFacilityDetail(facilityDetail)));
        }

        protected virtual void VendorError(object sender, Exception e)
        {
        }

        /// <summary>
        /// Returns at once; the task is not awaited, so the load finishes later and reports through
        /// the view manager.
        /// </summary>
        public virtual void Load()
        {
            IsBusy(true);
            Task.Run(LoadAsync);
        }

        public virtual async Task LoadAsync()
        {
            // A confirmation screen shows the message and hides the course image; an order detail
            // screen does the opposite.
            ShowMessage = viewManager.Confirmation;
            ShowCourseImage = !viewManager.Confirmation;
            // The staged-order setting decides whether the order service is asked to include order
            // status.
            bool addOrderStatus = GeneralProvider.GetSettingEnabled(SmartPlaySetting.StagedOrder);
            OrderDetailsResponse orderDetailResponse = await orderService.GetOrderDetailAsync(viewManager.OrderId, viewManager.FacilityId, addOrderStatus);

            if (ShowCourseImage)
            {
                // Only the course image needs the facility; the returned value is not used here.
                await vendorService.GetFacilityByIdAsync(viewManager.FacilityId);
            }

            // With no order, the busy state is cleared and the error is shown in the same
            // main-thread action, and nothing is sent to OrderDetailResult.
            if (orderDetailResponse == null)
            {
                InvokeActionOnMainThread(() =>
                {
                    IsBusy(false);
                    viewManager.ShowError(new ArgumentNullException(nameof(orderDetailResponse)));
                });
                return;
            }

            var orderDetail = new Data.OrderDetail
            {
                Confirmation = viewManager.Confirmation,
                DateCreated = orderDetailResponse.DateCreated,
                OrderId = orderDetailResponse.OrderId,
                OrderNumber = orderDetailResponse.OrderNumber,
                Status = orderDetailResponse.Status?.Name
            };

            // Known statuses map one to one; any other status falls back to the status name. For
            // example, "Open" gives Delivery, while "Closed" or a null name gives Preparing.
            orderDetail.OrderStatus = orderDetailResponse.OrderStatus switch
            {
                OrderStatus.Accepted => OrderSmartPlayStatus.Accepted,
                OrderStatus.Preparing => OrderSmartPlayStatus.Preparing,
                OrderStatus.Completed => OrderSmartPlayStatus.Completed,
                _ => orderDetail.Status == "Open" ? OrderSmartPlayStatus.Delivery : OrderSmartPlayStatus.Preparing
            };

            // Only a status id of 2 sets this flag, and this method never sets it back to false.
            if (orderDetailResponse.Status?.Id == 2)
            {
                ShowOrderDelivered = true;
            }

            // Empty names are stored as null, so only null means no delivery employee.
            orderDetail.DeliveryEmployeeName = !string.IsNullOrEmpty(orderDetailResponse.DeliveryEmployeeName) ? orderDetailResponse.DeliveryEmployeeName : null;

            // Map Single product list
            var items = new System.Collections.Generic.List<Products.Data.BaseProductItem>();
            // Collapses order lines by variant id. Lines with ids A, B, A give A with quantity 2
            // and B with quantity 1, in first-seen order, keeping the name and price from A's
            // first line. Each line scans the list, so the cost grows with the square of the line
            // count.
            foreach (var orderItem in orderDetailResponse.Items)
            {
                var exist = items.Any(x => x.Id == orderItem.VariantId);
                if (!exist)
                {
                    var productItem = new Products.Data.ProductItem
                    {
                        Id = orderItem.VariantId,
                        Name = orderItem.ProductName,
                        Price = orderItem.ProductPrice,
                        Quantity = 1,
                        IsCheckoutItem = false
                    };
                    items.Add(productItem);
                }
                else
                {
                    var prod = items.First(x => x.Id == orderItem.VariantId);
                    prod.Quantity += 1;
                }
            }
            orderDetail.InvoiceItemList = items;

            // Rows always come out as Subtotal, each fee in response order, Taxes, then Total; a
            // null fee list just leaves out the fee rows.
            var feeItems = new System.Collections.Generic.List<Checkout.Data.TotalInfoItem>();
            var subTotal = new Checkout.Data.TotalInfoItem("Subtotal", orderDetailResponse.Subtotal);
            feeItems.Add(subTotal);
            if (orderDetailResponse.Fees != null)
            {
                foreach (Fee fee in orderDetailResponse.Fees)
                {
                    var feeItem = new Checkout.Data.TotalInfoItem(fee.Name, fee.Amount);
                    feeItems.Add(feeItem);
                }
            }
            feeItems.Add(new Checkout.Data.TotalInfoItem("Taxes", orderDetailResponse.TotalTaxes));
            feeItems.Add(new Checkout.Data.TotalInfoItem("Total", orderDetailResponse.GrandTotal));
            orderDetail.FeeItemList = feeItems;

            var title = viewManager.Confirmation ? CommonText.ConfirmationViewTitle : CommonText.OrderDetailViewTitle;
            orderDetail.PaymentMethodList = new System.Collections.Generic.List<BasePaymentItem>();
            foreach (var item in orderDetailResponse.Payment.PaymentItems)
            {
                // A line with card data becomes a CreditCardItem holding the card type name and
                // number; any other line keeps only the method and amount.
                if (item.CreditCard != null)
                {
                    var paymentItem = new CreditCardItem
                    {
                        Method = item.Method.Name,
                        Amount = item.Amount,
                        Number = item.CreditCard.Number,
                        Type = item.CreditCard.Type.Name
                    };
                    orderDetail.PaymentMethodList.Add(paymentItem);
                }
                else
                {
                    var paymentItem = new BasePaymentItem
                    {
                        Method = item.Method.Name,
                        Amount = item.Amount
                    };
                    orderDetail.PaymentMethodList.Add(paymentItem);
                }
            }

            // Awaited before the result is posted, so OrderDetailResult receives the detail with
            // the delivery confirmation already filled in.
            orderDetail.OrderDeliveryMethodConfirmation = await OrderDeliveryMethod(orderDetailResponse.DeliveryOptions?.DeliveryMethod, viewManager.FacilityId);

            InvokeActionOnMainThread(() => viewManager.OrderDetailResult(orderDetail, title));
            IsBusy(false);
        }

        /// <summary>
        /// Finds the facility's first vendor, loads that vendor's course settings, and picks the
        /// confirmation text for the delivery method. When the order has no method, it fills one in
        /// from the settings.
        /// </summary>
        protected virtual async Task<OrderDeliveryMethodConfirmation> OrderDeliveryMethod(DeliveryMethod? deliveryMethod, long facilityId)
        {
            var facilityVendorDetail = await vendorService.GetVendorIdByFacilityId(facilityId);
            var vendorId = facilityVendorDetail.FacilityVendors.Value.Vendors.FirstOrDefault().VendorId;
            var courseSettings = await vendorService.GetCourseSettingsAsync(vendorId, facilityId);
            if (deliveryMethod == null)
            {
                // A missing method comes from the course's order method: 1 gives OnCourse, and
                // anything else, including absent settings, gives PickUp.
                deliveryMethod = courseSettings?.OrderMethod == 1 ? DeliveryMethod.OnCourse : DeliveryMethod.PickUp;
            }

            // Methods other than OnCourse and PickUp keep the default delivery message.
            var message = CommonText.DeliveryDefaultConfirmationMessage;
            if (deliveryMethod == DeliveryMethod.OnCourse)
            {
                message = CommonText.OnCourseDeliveryDefaultConfirmationMessage;
            }
            else if (deliveryMethod == DeliveryMethod.PickUp)
            {
                // Pick-up uses the text of the first note with type id 6 when that text is not
                // empty; otherwise it uses the default pick-up message.
                Note note = courseSettings?.Notes?.FirstOrDefault(x => x.NoteTypeId == 6);
                message = !string.IsNullOrEmpty(note?.Notes) ? note.Notes : CommonText.PickUpDefaultConfirmationMessage;
            }
            // The HTML shows the enum name, for example "Delivery Method: <b>PickUp</b>".
            var model = new OrderDeliveryMethodConfirmation
            {
                OrderPlacedMessage = CommonText.OrderPlacedConfirmationMessage,
                DeliveryMethodHtml = $"Delivery Method: <b>{deliveryMethod}</b>",
                DeliveryMethod = deliveryMethod,
                DeliveryMessage = message
            };

            return model;
        }

        protected virtual void InvokeActionOnMainThread(Action action) => viewManager.InvokeActionOnMainThread(action);

        /// <summary>
        /// Reports the busy state to the view manager on the main thread, passing this view model
        /// as the sender.
        /// </summary>
        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnMainThread(() => viewManager.IsBusy(this, isBusy));
        }

        public void Dispose()
        {
            UnsubscribeEvents();
        }

        /// <summary>
        /// Completes at once with null; the method is virtual, so a derived view model can supply a
        /// bottom ad.
        /// </summary>
        public virtual Task<Products.Data.ProductMenuAdItem> GetBottomAdItemAsync() => Task.FromResult((Products.Data.ProductMenuAdItem)null);
    }
}
