namespace Cylera.Smart.Play.ViewModels.OrderHistory.Data
{
    /// <summary>
    /// Order history item. Serve as base class.
    /// </summary>
    public class OrderHistoryItem
    {
    }
}
