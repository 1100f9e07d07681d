using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.VIP;

namespace CyleRa.Checkout.Service.Common
{
    /// <summary>
    /// Checkout state and helpers shared across screens.
    /// </summary>
    public interface INorsaNexGeneralProvider
    {
        /// <summary>
        /// Promo code held for the side cart checkout.
        /// </summary>
        string SideCartPromoCode { get; set; }

        /// <summary>
        /// The subset of Promo Codes that are not allowed to be both entered and applied.
        /// One of these Promo Codes can be applied at a time.
        /// </summary>
        IList<string> RestrictedPromoCodes { get; set; }
        int ProductPriceId { get; set; }
        int ProductId { get; set; }
        string ProductName { get; set; }
        ICharityConfig LastOpedOutCharity { get; set; }

        Task<IEnumerable<ICharityConfig>> GetCharitiesConfigsAsync();

        /// <summary>
        /// When reset is true the charity's cached opt-out is cleared instead of set.
        /// </summary>
        void OptOutOrResetCharityFromCache(ICharityConfig charity, bool reset = false);

        /// <summary>
        /// Character used to join several promo codes into one string, as in the promocode query
        /// value.
        /// </summary>
        char PromoCodeSeparator { get; }

        string GetMembershipLogoImageUrl(VipProductType productType);

        /// <summary>
        /// Fills the view for the given VIP product type; productPrice may be null.
        /// </summary>
        void SetPurchaseVipUi(IPurchaseVipView view, VipProductType productType, VipProduct vipProduct, decimal? productPrice, EstimatedSavings estimatedSavings);

        /// <summary>
        /// Takes any number of values, written out under context.
        /// </summary>
        void DebuggingFunction(string context, params object[] obj);

        MembershipProductDataBill GetMembershipProductDataBill(PurchaseDetail productDetail);

        /// <summary>
        /// Updates CustomerProductOffer and savings calculation based on member status, tax, other fees
        /// </summary>
        /// <param name="invoice">TeeTimeInvoice</param>
        /// <param name="productTypeId">Config Defined Product Type ID</param>
        /// <param name="guestEmail">Email of guest user</param>
        /// <returns></returns>
        Task<CyleRa.Business.Membership.Service.CustomerProductOffer> RefreshCustomerProductOfferAsync(TeeTimeInvoice invoice, int productTypeId, string guestEmail = null);
    }
}
