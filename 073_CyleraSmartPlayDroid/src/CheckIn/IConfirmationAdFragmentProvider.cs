/*
 * Ad provider contract adding whether to show an ad and its section height.
 */
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;

namespace Cylera.Smart.Play.Droid.CheckIn
{
    public interface IConfirmationAdFragmentProvider : IAdFragmentProvider
    {
        bool ShowAd();

        int AdSectionHeight();
    }
}
