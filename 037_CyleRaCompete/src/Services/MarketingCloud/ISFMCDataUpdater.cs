using System.Threading.Tasks;

namespace CyleRa.Compete.Services.MarketingCloud
{
    /// <summary>
    /// Hands the user's contact key and profile attributes to the Marketing Cloud SDK on the device.
    /// </summary>
    public interface ISFMCDataUpdater
    {
        /// <summary>
        /// The device's advertising id, or an empty string when there is none.
        /// </summary>
        Task<string> GetIDFAAsync();

        void SetContactKey(string contactKey);

        void SetAttribute(string attributeName, string value);
    }
}
