/*
 * Contract for the current account: authentication and VIP checks; email, guest and country
 * details; account sync and refresh; and opt-status and auth-data calls that return untyped
 * objects the caller must cast.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service
{
    public interface IAccountManager
    {
        bool IsAuthenticated();

        string EmailAddress { get; }

        GuestInfo GuestInfo { get; }

        string AddressCountryCode { get; }

        Task SyncronizeAccountAsync();

        Task QueryUpdatedAccountAsync();

        Task<object> GetOptStatuses(string facilityName, EventHandler ev, string guestEmailAddress);

        Task<object> SaveOptStatuses(object[] statuses);

        Task<object> GetBeAuthData(bool tryToGetFromCache = false);

        Task<object> SyncAndGetBeAuthData(bool tryToGetFromCache = false);

        bool IsVip();
    }
}
