/*
 * A title-only entry; PayCheckInProductItem also derives from it to reuse Title.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInHeaderItem : IPayCheckInItem
    {
        public string Title { get; set; }
    }
}
