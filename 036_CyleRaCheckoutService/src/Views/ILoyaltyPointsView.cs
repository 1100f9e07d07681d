/*
 * View contract for loyalty points: an event reporting toggles, and setters for the applied and
 * apply display states.
 */
using System;

namespace CyleRa.Checkout.Service.Views
{
    public interface ILoyaltyPointsView
    {
        event Action<bool> ToggleLoyaltyPointsAction;
        void SetAppliedUI(string appliedText, string pointsAvailable, bool isSideCart = false);
        void SetApplyUI(string applyText, string pointsAvailable, string saveText);
    }
}
