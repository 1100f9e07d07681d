/*
 * Declares customer-info updates for an authenticated customer or a guest, plus geofence refresh
 * calls and an Initialize step.
 */
using System.Threading.Tasks;

namespace CyleRa.Business.Services.Geofence
{
    public interface ISmartPlayCustomerInfoService 
    {
        Task UpdateAuthenticatedCustomerInfoAsync(bool needValidation = false);
        Task UpdateGuestInfoAsync(string email, string phoneNumber);
        void RefreshGeofences();
        void RefreshGeofencesPosition();
        void Initialize();
    }
}
