using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer.OffPlatformContact
{
    /// <summary>
    /// A contact to be created outside the platform.
    /// </summary>
    [DataContract]
    public class NewOffPlatformContact
    {
    }
}
