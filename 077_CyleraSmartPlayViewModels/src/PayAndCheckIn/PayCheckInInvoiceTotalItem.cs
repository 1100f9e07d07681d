/*
 * Adds no members; its separate type alone distinguishes a total line from other invoice lines.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInInvoiceTotalItem : PayCheckInInvoiceItem
    {
    }
}
