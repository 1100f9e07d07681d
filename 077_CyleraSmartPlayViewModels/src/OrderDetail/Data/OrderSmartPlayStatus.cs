/*
 * Order states. Pending and Received are aliases that share values 0 and 1 with Accepted and
 * Preparing, so they compare equal to them.
 */
namespace Cylera.Smart.Play.ViewModels.OrderDetail.Data
{
    public enum OrderSmartPlayStatus
    {
        Accepted,
        Preparing,
        Completed,
        Delivery,
        Pending = Accepted,
        Received = Preparing,
    }
}
