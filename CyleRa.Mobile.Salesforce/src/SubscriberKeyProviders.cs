using System.Threading.Tasks;

namespace CyleRa.Mobile.Salesforce.Providers
{
    /// <summary>
    /// The subscriber key the customer account holds for marketing messages.
    /// </summary>
    public interface ICustomerSubscriberKeyProvider
    {
        /// <summary>
        /// Null when the account has none or it cannot be had.
        /// </summary>
        Task<string> GetCustomerSubscriberKey(string customerEmail);
    }

    /// <summary>
    /// The subscriber key (contact key) the marketing SDK on the device is registered under.
    /// </summary>
    public interface IMarketingCloudSubscriberKeyProvider
    {
        Task<string> GetSubscriberKey();

        Task<bool> SetSubscriberKey(string subscriberKey);
    }
}
