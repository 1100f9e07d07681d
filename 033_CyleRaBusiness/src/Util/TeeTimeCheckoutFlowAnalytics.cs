using CyleRa.Mobile.Models.DataContracts;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Model;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Model.Order;

namespace CyleRa.Business.Util
{
  /// <summary>
  /// Facility tee-time list: screen view, product detail, add to and remove from cart.
  /// </summary>
  class FacilityAnalytics : CheckoutFlowAnalytics
  {
    public void RecordScreenView(int facilityId, string facilityName)
    {
      Analytics.OnScreenView(AnalyticsConstant.SCREEN_NAME_FACILITY_TEE_TIME);
    }

    public void RecordProductDetail(int facilityId, string facilityName)
    {
      RecordEvent(AnalyticsConstant.EVENT_NAME_PRODUCT_DETAIL_VIEW, AnalyticsConstant.EVENT_CATEGORY_FACILITY_TEE_TIME,
        AnalyticsConstant.EVENT_ACTION_PRODUCT_DETAIL_VIEW, GetNameId(facilityId, facilityName));
      Analytics.OnProductDetailView(new List<TransactionItem> { GetTransactionItem(facilityId, facilityName) });
    }

    public void RecordAddToCart(FacilityDetail facilityResult, ItemTeetimeResult teetimeResult)
    {
      Analytics.OnAddToCart(new List<TransactionItem> { GetTransactionItem(facilityResult, teetimeResult) });
    }

    public void RecordRemoveFromCart(FacilityDetail facilityResult, ItemTeetimeResult teetimeResult)
    {
      Analytics.OnRemoveFromCart(new List<TransactionItem> { GetTransactionItem(facilityResult, teetimeResult) });
    }
  }

  /// <summary>
  /// Tee time details: the first checkout step.
  /// </summary>
  class TeeTimeDetailAnalytics : CheckoutFlowAnalytics
  {
    public void RecordScreenView(TeeTimeCheckoutData data)
    {
      Analytics.OnScreenView(AnalyticsConstant.SCREEN_NAME_TEE_TIME_DETAILS);
    }

    public void RecordShare(TeeTimeCheckoutData data)
    {
      RecordEvent(AnalyticsConstant.EVENT_NAME_TEE_TIME_DETAIL_SHARE, AnalyticsConstant.EVENT_CATEGORY_TEE_TIME_DETAILS,
        AnalyticsConstant.EVENT_ACTION_SHARE, GetNameId(data));
    }

    public void RecordStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      Analytics.OnCheckoutStep(new List<TransactionItem> { GetTransactionItem(checkoutData, invoice) }, 1);
    }
  }

  /// <summary>
  /// Checkout screen: the second checkout step.
  /// </summary>
  class CheckoutAnalytics : CheckoutFlowAnalytics
  {
    public void RecordScreenView(TeeTimeCheckoutData data)
    {
      Analytics.OnScreenView(AnalyticsConstant.SCREEN_NAME_CHECKOUT);
    }

    public void RecordStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      Analytics.OnCheckoutStep(new List<TransactionItem> { GetTransactionItem(checkoutData, invoice) }, 2);
    }
  }

  /// <summary>
  /// Confirmation screen: the third checkout step and the purchase, with the VIP side cart when
  /// one was bought with the tee time.
  /// </summary>
  class ConfirmationAnalytics : CheckoutFlowAnalytics
  {
    public void RecordScreenView(TeeTimeCheckoutData data)
    {
      Analytics.OnScreenView(AnalyticsConstant.SCREEN_NAME_TEE_TIME_CONFIRMATION);
    }

    public void RecordStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      Analytics.OnCheckoutStep(new List<TransactionItem> { GetTransactionItem(checkoutData, invoice) }, 3);
    }

    public void RecordPurchase(TeeTimeCheckoutData checkoutData, ReservationConfirmation teeTimeResult, PurchaseDetail productResult)
    {
      var invoice = teeTimeResult.Invoice;
      var items = new List<TransactionItem> { GetTransactionItem(checkoutData, invoice) };
      var dueOnline = invoice.DueOnline.Summary.Total;
      var salesTax = invoice.DueOnline.Summary.SalesTax;

      if (productResult?.Invoice != null)
      {
        items.Add(GetVipTransactionItem(checkoutData, productResult.Invoice));
        dueOnline += productResult.Invoice.TotalDue;
        salesTax += productResult.Invoice.AdditionalTax;
      }

      Analytics.OnPurchase(new TransactionData(teeTimeResult.ConfirmationNumber, dueOnline, salesTax, invoice.CurrencyCode, items));
    }
  }

  /// <summary>
  /// VIP bought on its own, outside a tee-time checkout.
  /// </summary>
  class VipStandaloneAnalytics : CheckoutFlowAnalytics
  {
    public void RecordProductDetail(ProductInformation productInformation, ProductInvoice productInvoice)
    {
      RecordEvent(AnalyticsConstant.EVENT_NAME_PRODUCT_DETAIL_VIEW, AnalyticsConstant.EVENT_CATEGORY_ECOMMERCE,
        AnalyticsConstant.EVENT_ACTION_PRODUCT_DETAIL_VIEW, GetNameId(productInformation));
      Analytics.OnProductDetailView(new List<TransactionItem> { GetVipTransactionItem(productInformation, productInvoice) });
    }

    public void RecordPurchase(ProductInformation productInformation, PurchaseDetail purchaseDetail)
    {
      var invoice = purchaseDetail.Invoice;
      var items = new List<TransactionItem> { GetVipTransactionItem(productInformation, invoice) };
      Analytics.OnPurchase(new TransactionData(purchaseDetail.PurchaseId.ToString(), invoice.TotalDue, invoice.AdditionalTax, invoice.CurrencyCode, items));
    }
  }
}
