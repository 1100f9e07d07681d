/*
 * Memberless base type from which the notes and thank-you items derive.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInItem
    {
        public PayCheckInItem()
        {           
        }
    }
}
