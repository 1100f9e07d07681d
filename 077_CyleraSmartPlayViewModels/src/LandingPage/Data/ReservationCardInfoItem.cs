/*
 * Reservation card for the landing page, carrying display strings (status, time, number, player
 * count, ready-to-play and view-details labels) and flags for readiness and check-in. Its two
 * actions are protected and are reached only through ViewDetailsActionClicked and
 * CheckInActionClicked, which subclasses may override. Touching the card as a whole does nothing.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class ReservationCardInfoItem : LandingPageItem
    {
        public string CheckedInStatusText { get; set; }
        public string ReservationTime { get; set; }
        public string ReservationNumber { get; set; }
        /// <summary>
        /// Held as a display string, not a number, so no counting or formatting happens here.
        /// </summary>
        public string CheckedInPlayerCount { get; set; }
        public bool IsReadyToPlay { get; set; }
        public string ReadyToPlayText { get; set; }
        public string ViewDetailsActionText { get; set; }
        public bool IsCheckInEnabled { get; set; }
        /// <summary>
        /// Protected, so views trigger these actions through the Clicked methods rather than
        /// invoking them directly.
        /// </summary>
        protected Action ViewDetailsAction { get; set; }
        protected Action CheckInAction { get; set; }

        public ReservationCardInfoItem(string checkedInStatusText, string reservationTime, string reservationNumber, string checkedInPlayerCount, bool isReadyToPlay, string readyToPlayText, Action viewDetailsAction, string viewDetailsActionText, bool isCheckInEnabled, Action checkInAction, Color textColor) : base(textColor)
        {
            CheckedInStatusText = checkedInStatusText;
            ReservationTime = reservationTime;
            ReservationNumber = reservationNumber;
            CheckedInPlayerCount = checkedInPlayerCount;
            IsReadyToPlay = isReadyToPlay;
            ReadyToPlayText = readyToPlayText;
            ViewDetailsAction = viewDetailsAction;
            ViewDetailsActionText = viewDetailsActionText;
            IsCheckInEnabled = isCheckInEnabled;
            CheckInAction = checkInAction;
        }

        public virtual void ViewDetailsActionClicked()
        {
            ViewDetailsAction?.Invoke();
        }

        /// <summary>
        /// Invokes the action whatever IsCheckInEnabled holds; the flag is only data for the view.
        /// </summary>
        public virtual void CheckInActionClicked()
        {
            CheckInAction?.Invoke();
        }

        public override void TouchLandingPageItem()
        {
        }
    }
}
