/*
 * Declares a Refit client for product and subscription calls: listing products and subscriptions,
 * building a product invoice, buying a subscription and switching auto-renewal. Values are bound
 * by name into the path or the query template, so parameter names must keep matching the
 * placeholders.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace CyleRa.Checkout.Service.Api
{
	public interface ICyleRaProductApi
	{
		[Get("/api/v{api-version}/checkouts/subscriptions?channelid={channelid}&email={customeremail}")]
		Task<IList<ProductSubscription>> GetProductSubscriptions(string channelid, string customeremail);

		[Get("/api/v{api-version}/checkouts/products/types/{producttypeid}/customers/{customeremail}?channelid={channelid}")]
		Task<IList<CustomerProducts>> GetCustomerProductsInfoByProductTypeIdAsync(string channelid, string customerEmail, int productTypeId);

		[Get("/api/v{api-version}/checkouts/products/info/{productid}?channelid={channelid}")]
		Task<ProductInformation> GetProductInfo(string channelid, int productid);

		/// <summary>
		/// promocodes defaults to null, so an invoice can be requested without a code.
		/// productpriceid is sent under the PriceTypeId query name.
		/// </summary>
		[Get("/api/v{api-version}/checkouts/products/invoice?channelid={channelid}&email={customeremail}&PriceTypeId={productpriceid}&promocode={promocodes}")]
		Task<ProductInvoice> CreateProductInvoice(string customeremail, string channelid, int productpriceid, string promocodes = null);

		/// <summary>
		/// The response is read as a plain string rather than a typed model.
		/// </summary>
		[Post("/api/v{api-version}/checkouts/subscriptions/purchase?channelid={channelid}&email={customeremail}&priceTypeId={productpriceid}&walletoptionid={walletoptionid}")]
		Task<string> PurchaseProductSubscription(string customeremail, string channelid, int productpriceid, int walletoptionid);

		/// <summary>
		/// cancellationreasonId is nullable, so callers may pass null for the reason.
		/// </summary>
		[Get("/api/v{api-version}/checkouts/subscriptions/{customersubscriptionid}/auto-renewal?channelId={channelId}&isAutoRenew={isautorenew}&cancellationReasonId={cancellationReasonId}")]
		Task<bool> AutoRenewProductSubscription(string channelid, string customersubscriptionid, bool isautorenew, int? cancellationreasonId);

		[Get("/api/v{api-version}/checkouts/products/types/{producttypeid}?channelId={channelid}")]
		Task<IEnumerable<ProductInformation>> GetProductsInfoByProductTypeIdAsync(string channelid, int productTypeId);
		
		[Get("/api/v{api-version}/checkouts/cancellationReasons/{channelId}")]
		Task<AutoRenewalCancellationReasons> GetAutoRenewalCancellationReasons(string channelid);

    }
}
