using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service.Api;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using global::Refit;

namespace CyleRa.Checkout.Service.Refit
{
    /// <summary>
    /// Product API Refit Interface
    /// </summary>
    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaProductApiRefit : ICyleRaProductApi
    {
        #region Product

        /// <summary>
        /// Gets the list of subscriptions for current user
        /// </summary>
        /// <param name="channelid">the channel id</param>
        /// <param name="customeremail">the customer's Api Token</param>
        /// <returns>List of subscriptions for current user</returns>
        [Get("/rest/channel/{channelid}/customers/{customeremail}/subscriptions")]
        [CustomerTokenHeader]
        Task<IList<ProductSubscription>> GetProductSubscriptions(string channelid, string customeremail);

        /// <summary>
        /// Gets the list of subscriptions based on Product Type for current user
        /// </summary>
        /// <param name="channelid">the channel id</param>
        /// <param name="customeremail">the customer's Api Token</param>
        /// <param name="productTypeId">the product type id</param>
        /// <returns>List of subscriptions for current user based on Product Type</returns>
        [Get("/rest/channel/{channelid}/customers/{customerEmail}/subscriptions?productTypeId={productTypeId}")]
        [CustomerTokenHeader]
        Task<IList<CustomerProducts>> GetCustomerProductsInfoByProductTypeIdAsync(string channelid, string customerEmail, int productTypeId);

        /// <summary>
        /// Gets the list of products by product id
        /// </summary>
        /// <param name="channelid">the channel id</param>
        /// <param name="productid">the current product id</param>
        /// <returns>List of products</returns>
        [Get("/rest/channel/{channelid}/products/{productid}/get")]
        Task<ProductInformation> GetProductInfo(string channelid, int productid);

        /// <summary>
        /// Gets a object of invoice
        /// </summary>
        /// <param name="customeremail">the customer's Api Token</param>
        /// <param name="channelid">the channel id</param>
        /// <param name="productpriceid">the product price id</param>
        /// <param name="promocodes">the promo code</param>
        /// <returns>Object of invoice</returns>
        [Get("/rest/customers/{customeremail}/channel/{channelid}/productprice/{productpriceid}/invoice?")]
        [CustomerTokenHeader]
        Task<ProductInvoice> CreateProductInvoice(string customeremail, string channelid, int productpriceid, [AliasAs("promocodes")] string promocodes = null);

        /// <summary>
        /// returns subscribtion id as string
        /// </summary>
        [Post("/rest/customers/{customeremail}/channel/{channelid}/subscription/{productpriceid}/wallet/{walletoptionid}/subscribe")]
        [CustomerTokenHeader]
        Task<string> PurchaseProductSubscription(string customeremail, string channelid, int productpriceid, int walletoptionid);

        /// <summary>
        /// Auto renew product subscription.
        /// </summary>
        /// <param name="channelid">Channel identifier.</param>
        /// <param name="customersubscriptionid">Customer subscription identifier.</param>
        /// <param name="isautorenew">Is customer autorenew.</param>
        /// <param name="cancellationreasonId">Cancellation ReasosnID</param>
        /// <returns>Boolean.</returns>
        [Post("/rest/channel/{channelid}/subscription/{customersubscriptionid}/autorenewal/{isautorenew}/set?cancellationreason={cancellationreasonId}")]
        [CustomerTokenHeader]
        Task<bool> AutoRenewProductSubscription(string channelid, string customersubscriptionid, bool isautorenew, int? cancellationreasonId);

        /// <summary>
        /// Gets the list of products by product TypeId
        /// </summary>
        /// <param name="channelid">the channel id</param>
        /// <param name="productTypeId">the product type id</param>
        /// <returns>List of products</returns>
        [Get("/rest/channel/{channelid}/products/get?productTypeId={productTypeId}")]
        Task<IEnumerable<ProductInformation>> GetProductsInfoByProductTypeIdAsync(string channelid, int productTypeId);

        /// <summary>
        /// Get a List Of Reasons for Cancelling Auto Renewal for a Channel   
        /// </summary>
        /// <param name="channelid">Channel  id </param>
        /// <returns>List Of Reasons for Cancelling Auto Renewal for a Channel   </returns>
        [Get("/rest/channel/{channelid}/subscription/cancellation/reasons")]
        Task<AutoRenewalCancellationReasons> GetAutoRenewalCancellationReasons(string channelid);

        #endregion Product
    }
}
