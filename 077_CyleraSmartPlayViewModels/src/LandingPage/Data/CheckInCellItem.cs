/*
 * Landing-page item that carries a confirmation number and a time as plain strings and passes its
 * text color to the base item. Touching it does nothing.
 */
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class CheckInCellItem : LandingPageItem
    {
        public string ConfirmationNumber { get; set; }
        public string Time { get; set; }

        public CheckInCellItem(string confirmationNumber, string time, Color textColor) : base(textColor)
        {
            ConfirmationNumber = confirmationNumber;
            Time = time;
        }

        public override void TouchLandingPageItem()
        {
        }
    }
}
