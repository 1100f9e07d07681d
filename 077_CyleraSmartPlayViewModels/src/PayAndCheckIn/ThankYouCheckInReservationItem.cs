/*
 * Thank-you item for a check-in reservation, holding a title, subtitle and a confirmation number
 * already formatted for display.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class ThankYouCheckInReservationItem : PayCheckInItem
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
                
        public string ConfirmationNumberFormatted { get; set; }
        /// <summary>
        /// Recomputed on each read; false when the number is null, empty or only whitespace.
        /// </summary>
        public bool IsNumberVisible
        {
            get => !string.IsNullOrWhiteSpace(ConfirmationNumberFormatted);
        }

        public ThankYouCheckInReservationItem()
        {
        }
    }
}
