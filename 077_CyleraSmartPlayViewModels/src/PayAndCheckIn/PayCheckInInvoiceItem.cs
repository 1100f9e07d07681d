/*
 * Extends the title and subtitle pair with a right-side title and a bold-font flag.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInInvoiceItem : PayCheckInTitleAndSubtitleItem
    {
        public string TitleRight { get; set; }
        public bool BoldFont { get; set; }
    }
}
