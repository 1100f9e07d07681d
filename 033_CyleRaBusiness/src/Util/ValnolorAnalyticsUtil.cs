using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.Util
{
	/// <summary>
	/// Utility class to contain Valnolor Analytic calls.  This distinguishes OS native code
	/// calls to Valnolor vs backend calls to Valnolor.
	/// 
	/// For more details refer to the static methods specfications to Valnolor here:
	///  https://support.valnolor.com/display/KSUP/Mobile+API+Specification#MobileAPISpecification-PTF
	/// </summary>
	public static class ValnolorAnalyticsUtil
	{
    private static IValnolorService Valnolor => Locator.Get<IValnolorService>();

    /// <summary>
    /// Log a Valnolor event for a purchase.
    /// </summary>
    public static void PostPurchase(TeeTimeCheckoutData checkoutData, TeeTimeInvoice teeTimeInvoice, string userProfileGUID)
    {
      // The null-conditional skips the call when no service resolves, but the arguments would
      // still throw if the checkout data or its invoice were null.
      Valnolor?.OnPurchase(
        checkoutData.FinalCheckoutInvoice.TeeTimeRateID.ToString(),
        checkoutData.FinalCheckoutInvoice.RateName,
        (double)(checkoutData.FinalCheckoutInvoice.DueOnline.Summary.Total),
        checkoutData.FinalCheckoutInvoice.PlayerCount,
        checkoutData.FinalCheckoutInvoice.CurrencyCode,
        checkoutData.IsStartedAsGuest.ToString(),
        userProfileGUID,
        checkoutData.FacilityId,
        checkoutData.IsPurchasingVip,
        checkoutData.FinalCheckoutInvoice.IsHotDeal,
        checkoutData.Facility.FacilityName,
        checkoutData.Facility.AddressString,
        checkoutData.TeeTimeInvoice.Time.ToString("M/d/yyyy HH:mm"),
        checkoutData
      );
    }

    public static void PostVipPurchase(PurchaseDetail purchaseDetail)
    {
      // The quantity is always 1 and the last flag is always false for a VIP purchase.
      Valnolor?.OnVipPurchase(purchaseDetail.CustomerSubscription.CustomerSubscriptionId.ToString(),
          purchaseDetail.PurchaseId,
          "VIP",
          purchaseDetail.CustomerSubscription.Product.ProductTypeId,
          (double)(purchaseDetail.Invoice.TotalDue),
          purchaseDetail.Invoice.CurrencyCode,
          1.00f,
          false);
    }

    public static void OnRegisterIDLink(string userProfileGUID, string userName)
    {
      // Unlike the purchase methods, these calls do not null-check the service.
      Valnolor.RegisterIdentityLink(userProfileGUID, userName);
    }

    public static void TrackScreenView(string screenName)
    {
      Valnolor.TrackView(screenName);
    }

  }
}
