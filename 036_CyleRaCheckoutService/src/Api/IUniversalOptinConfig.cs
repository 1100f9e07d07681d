/*
 * Read-only opt-in settings: an enabled flag and a business id.
 */
namespace CyleRa.Checkout.Service.Api
{
    public interface IUniversalOptinConfig
    {
        bool IsUniversalOptinEnabled { get; }
        string BusinessId { get; }
    }
}
