/*
 * Gives a user's saved cards, a guest wallet that can be cleared, and an async refresh of payment
 * data.
 */
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;

namespace Cylera.Smart.Play.Model.Providers
{
    public interface IGnPaymentProvider
    {
        Wallet GetUserPaymentCards();

        GuestWallet GetGuestWallet();

        void ClearGuestWallet();

        Task UpdatePaymentDataAsync();

    }
}
