using System.Threading.Tasks;

namespace CyleRa.Mobile.Salesforce.Providers
{
    /// <summary>
    /// Reads and sets the subscriber (contact) key that Marketing Cloud knows the user by.
    /// </summary>
    public interface IMarketingCloudSubscriberKeyProvider
    {
        /// <summary>The key, or null when Marketing Cloud has none or cannot be used.</summary>
        Task<string> GetSubscriberKey();

        /// <summary>True when the key was handed to Marketing Cloud.</summary>
        Task<bool> SetSubscriberKey(string subscriberKey);
    }
}
