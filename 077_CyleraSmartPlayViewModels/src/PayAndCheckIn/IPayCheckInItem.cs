namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    /// <summary>
    /// A row of the pay-and-check-in and check-in lists; each kind of row is its own class.
    /// </summary>
    public interface IPayCheckInItem
    {
    }
}
