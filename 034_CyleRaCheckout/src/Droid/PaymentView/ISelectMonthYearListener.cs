/*
 * Declares one callback that receives a chosen month and year as strings.
 */
namespace CyleRa.Checkout.Droid.PaymentView
{
    public interface ISelectMonthYearListener
    {
        void OnMonthYearSelected(string month, string year);
    }
}
