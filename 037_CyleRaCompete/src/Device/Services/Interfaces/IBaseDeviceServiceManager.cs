/*
 * Shared availability and permission surface for device managers; in AuthorizationType WhenInUse
 * equals Default, so PreferredAuthorization compares equal to both names.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Device.Services.DataTypes;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    public interface IBaseDeviceServiceManager
    {
        bool IsAvailable { get; }

        AuthorizationType PreferredAuthorization { get; }

        AuthorizationStatus AuthorizationStatus { get; }

        Task<AuthorizationStatus> RequestAuthorization();
    }
}
