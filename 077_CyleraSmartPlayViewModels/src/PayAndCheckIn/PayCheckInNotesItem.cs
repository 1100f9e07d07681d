/*
 * Pay-and-check-in item that carries a single free-text notes string.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInNotesItem : PayCheckInItem
    {
        public string Notes { get; set; }

        public PayCheckInNotesItem()
        {           
        }
    }
}
