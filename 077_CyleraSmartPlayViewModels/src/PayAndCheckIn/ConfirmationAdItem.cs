/*
 * Carries no data; only its type sets it apart from other IPayCheckInItem implementations.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class ConfirmationAdItem : IPayCheckInItem
    {
    }
}
