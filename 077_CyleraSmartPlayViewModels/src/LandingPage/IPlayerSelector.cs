/*
 * Contract for a player-count bottom sheet, which reports the chosen count through a callback, and
 * for opening pay-and-check-in.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
    public interface IPlayerSelector
    {
        void ShowPlayerSelectionBottomSheet(int playerCount, long reservationId, string title, string actionTitle, Action<int> selectPlayerCount);

        void ShowPayAndCheckIn(long reservationId, long facilityId);
    }
}
