/*
 * Records analytics across the tee time booking flow: facility browsing, tee time details,
 * checkout, confirmation and standalone VIP purchases. The static class holds one analytics object
 * per stage. OnNewFacilityFlow, OnNewCheckoutFlow and OnNewVipCheckoutFlow create these objects,
 * and the Reset methods null them. Every Record method forwards with a null-conditional call, so
 * recording before the matching OnNew call or after a reset does nothing. CheckoutFlowAnalytics
 * supplies shared helpers that build "name | id" labels, skip events with blank labels and turn
 * facilities, invoices and VIP products into TransactionItem values.
 */
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Business.Service;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Model;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Model.Order;

namespace CyleRa.Business.Util
{
  public static class TeeTimeCheckoutFlowAnalyticsUtil
  {
    /// <summary>
    /// The facility object is only replaced by OnNewFacilityFlow; no reset method here clears it.
    /// </summary>
    private static FacilityAnalytics FacilityAnalytics;
    private static TeeTimeDetailAnalytics TeeTimeDetailAnalytics;
    private static CheckoutAnalytics CheckoutAnalytics;
    private static ConfirmationAnalytics ConfirmationAnalytics;
    private static VipStandaloneAnalytics VipStandaloneAnalytics;

    public static void OnNewFacilityFlow()
    {
      FacilityAnalytics = new FacilityAnalytics();
    }

    /// <summary>
    /// Replaces all three checkout-stage objects at once, and ResetCheckoutFlow clears the same
    /// three.
    /// </summary>
    public static void OnNewCheckoutFlow()
    {
      TeeTimeDetailAnalytics = new TeeTimeDetailAnalytics();
      CheckoutAnalytics = new CheckoutAnalytics();
      ConfirmationAnalytics = new ConfirmationAnalytics();
    }

    /// <summary>
    /// Leaves the facility and VIP objects untouched.
    /// </summary>
    public static void ResetCheckoutFlow()
    {
      TeeTimeDetailAnalytics = null;
      CheckoutAnalytics = null;
      ConfirmationAnalytics = null;
    }

    public static void OnNewVipCheckoutFlow()
    {
      VipStandaloneAnalytics = new VipStandaloneAnalytics();
    }

    public static void ResetVipCheckoutFlow()
    {
      VipStandaloneAnalytics = null;
    }

    public static void RecordFacilityScreenView(int facilityId, string facilityName)
    {
      FacilityAnalytics?.RecordScreenView(facilityId, facilityName);
    }

    public static void RecordFacilityProductDetail(int facilityId, string facilityName)
    {
      FacilityAnalytics?.RecordProductDetail(facilityId, facilityName);
    }

    public static void RecordFacilityProductAddToCart(FacilityDetail facilityResult, ItemTeetimeResult teetimeResult)
    {
      FacilityAnalytics?.RecordAddToCart(facilityResult, teetimeResult);
    }

    public static void RecordFacilityProductRemoveFromCart(FacilityDetail facilityResult, ItemTeetimeResult teetimeResult)
    {
      FacilityAnalytics?.RecordRemoveFromCart(facilityResult, teetimeResult);
    }

    public static void RecordTeeTimeScreenView(TeeTimeCheckoutData data)
    {
      TeeTimeDetailAnalytics?.RecordScreenView(data);
    }

    public static void RecordTeeTimeShare(TeeTimeCheckoutData data)
    {
      TeeTimeDetailAnalytics?.RecordShare(data);
    }

    public static void RecordTeeTimeStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      TeeTimeDetailAnalytics?.RecordStep(checkoutData, invoice);
    }

    public static bool RecordCheckoutLoginScreenView(string screenName)
    {
      // Unlike the other Record methods, this one does not depend on a flow object. It logs only
      // while TeeTimeDetailAuthenticateUtil reports an authentication in progress and the name is
      // not blank, and it returns whether it logged.
      var isAuthenticating = TeeTimeDetailAuthenticateUtil.IsAuthenticating();
      var recorded = false;

      if (isAuthenticating && !string.IsNullOrWhiteSpace(screenName))
      {
        Locator.Get<Service.IAnalyticsService>().OnScreenView(screenName);
        recorded = true;
      }

      return recorded;
    }

    public static void RecordCheckoutScreenView(TeeTimeCheckoutData data)
    {
      CheckoutAnalytics?.RecordScreenView(data);
    }

    public static void RecordCheckoutStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      CheckoutAnalytics?.RecordStep(checkoutData, invoice);
    }

    public static void RecordConfirmationScreenView(TeeTimeCheckoutData data)
    {
      ConfirmationAnalytics?.RecordScreenView(data);
    }

    public static void RecordConfirmationStep(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      ConfirmationAnalytics?.RecordStep(checkoutData, invoice);
    }

    public static void RecordPurchase(TeeTimeCheckoutData checkoutData, ReservationConfirmation teeTimeResult, PurchaseDetail productResult)
    {
      ConfirmationAnalytics?.RecordPurchase(checkoutData, teeTimeResult, productResult);
    }

    public static void RecordVipProductDetail(ProductInformation productInformation, ProductInvoice productInvoice)
    {
      VipStandaloneAnalytics?.RecordProductDetail(productInformation, productInvoice);
    }

    public static void RecordVipPurchase(ProductInformation productInformation, PurchaseDetail purchaseDetail)
    {
      VipStandaloneAnalytics?.RecordPurchase(productInformation, purchaseDetail);
    }
  }

  /**
   * Base class exists to provide helpful utility functions to all
   * derived analytics classes for the checkout flow
   */
  class CheckoutFlowAnalytics
  {
    protected Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    protected string GetNameId(int facilityId, string facilityName)
    {
      // A blank name gives an empty string, which RecordEvent treats as nothing to send; otherwise
      // the result is, e.g., "Pine Valley | 42".
      return string.IsNullOrWhiteSpace(facilityName) ? string.Empty : $"{facilityName} | {facilityId}";
    }

    protected string GetNameId(TeeTimeCheckoutData checkoutData)
    {
      var name = checkoutData?.Facility?.FacilityName;
      // Null checkoutData or Facility yields an empty string rather than throwing, because
      // FacilityId is read only after the name check.
      return string.IsNullOrWhiteSpace(name) ? string.Empty : $"{name} | {checkoutData.FacilityId}";
    }

    protected string GetNameId(ProductInformation productInformation)
    {
      var name = productInformation?.ProductName;
      // A null product gives a null name and id, so the result is empty.
      var id = productInformation?.ProductId;
      return string.IsNullOrWhiteSpace(name) ? string.Empty : $"{name} | {id}";
    }

    protected bool RecordEvent(string eventName, string category, string action, string label)
    {
      var recorded = false;

      // Blank labels skip the call and return false, which tells callers that no event went out.
      if (!string.IsNullOrWhiteSpace(label))
      {
        recorded = true;
        Analytics.OnEvent(eventName, category, action, label);
      }

      return recorded;
    }

    protected TransactionItem GetTransactionItem(int facilityId, string facilityName)
    {
      // Builds an item from just the facility id and name, with a zero price and a null currency.
      return new TransactionItem(facilityName, facilityId.ToString(), 0M, null);
    }

    protected TransactionItem GetTransactionItem(FacilityDetail facilityResult, ItemTeetimeResult teetimeResult)
    {
      // Hot deals go to the trade product category and other tee times to the course category; the
      // price is the tee time's PriceValue.
      return new TransactionItem(
        facilityResult.Name,
        facilityResult.ID.ToString(),
        teetimeResult.PriceValue,
        facilityResult.CurrencyCode,
        teetimeResult.IsHotDeal ? TransactionKeys.ProductCategoryTrade : TransactionKeys.ProductCategoryCourse
      );
    }

    protected TransactionItem GetTransactionItem(TeeTimeCheckoutData checkoutData, TeeTimeInvoice invoice)
    {
      var isHotDeal = invoice.IsHotDeal;
      var playerCount = invoice.PlayerCount;
      var subtotal = invoice.DueOnline.Summary.SubTotal;
      
      // The unit price is the online subtotal split per player, e.g. a subtotal of 120 for 4
      // players gives 30. playerCount is also passed as the last argument.
      return new TransactionItem(
        checkoutData.Facility.FacilityName,
        invoice.FacilityID.ToString(),
        subtotal / (decimal)playerCount,
        invoice.CurrencyCode,
        isHotDeal ? TransactionKeys.ProductCategoryTrade : TransactionKeys.ProductCategoryCourse,
        playerCount
      );
    }

    protected TransactionItem GetVipTransactionItem(ProductInformation productInformation, ProductInvoice productInvoice, string productName = null)
    {
      // Name precedence is the explicit argument, then the product's own name, then "VIP".
      productName = productName ?? (productInformation.ProductName ?? "VIP");

      return new TransactionItem(
        productName,
        productInformation.ProductId.ToString(),
        productInvoice.Subtotal,
        productInvoice.CurrencyCode,
        TransactionKeys.ProductCategoryVIP
      );
    }

    protected TransactionItem GetVipTransactionItem(TeeTimeCheckoutData checkoutData, ProductInvoice productInvoice)
    {
      // The side cart name depends on whether a guest is buying VIP, and it overrides the
      // product's own name.
      var productName = checkoutData.IsGuestPurchasingVip ? "VIP Side Cart Guest" : "VIP Sidecart";

      return GetVipTransactionItem(checkoutData.VipProduct.ProductInformation, productInvoice, productName);
    }
  }
}
