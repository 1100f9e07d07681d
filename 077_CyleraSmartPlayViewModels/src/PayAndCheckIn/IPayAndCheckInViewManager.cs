using System.Collections.Generic;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.Model.Data;

namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    /// <summary>
    /// Interface for pay and checkin view model manager.
    /// </summary>
    public interface IPayAndCheckInViewManager : IBaseSmartPlayViewManager
    {
        /// <summary>
        /// Gets the reservation ID.
        /// </summary>
        /// <value>The reservation ID.</value>
        long ReservationId{ get; }

        /// <summary>
        /// Gets the facility ID.
        /// </summary>
        /// <value>The facility ID.</value>
        long FacilityId{ get; }

        /// <summary>
        /// Gets the selected player count.
        /// </summary>
        /// <value>The selected player count.</value>
        int SelectedPlayerCount { get; }

        /// <summary>
        /// Error handler.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="ex">Error.</param>
        /// <param name="dismiss">Dismiss screen</param>
        void OnError(string message, System.Exception ex, bool dismiss);

        /// <summary>
        /// Opens the payment options screen.
        /// </summary>
        void OpenPaymentOptions();

        /// <summary>
        /// Updates screen with loaded items.
        /// </summary>
        /// <param name="items">List of items.</param>
        void RefreshUi(IList<IPayCheckInItem> items);

        /// <summary>
        /// Shows the confirmation page.
        /// </summary>
        /// <param name="reservationDetail">Reservation detail.</param>
        void ShowConfirmation(SmartPlayReservationDetail reservationDetail);

        /// <summary>
        /// Enables the purchase button.
        /// </summary>
        /// <param name="enable">If set to <c>true</c> enable.</param>
        void EnablePurchaseBtn(bool enable);

        /// <summary>
        /// Updates the payment total cell.
        /// </summary>
        /// <param name="position">Position.</param>
        void UpdatePaymentCell(int position);
    }
}
