/*
 * Ends card management; isChange defaults to false when no change is reported.
 */
namespace CyleRa.Checkout.Service
{
    public interface IManageCardFlowCoordinator
    {
        void EndManageFlow(bool isChange = false);
    }
}
