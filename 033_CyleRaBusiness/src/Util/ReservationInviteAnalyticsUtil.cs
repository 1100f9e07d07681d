/*
 * Sends invite-to-play, invite-to-split-payment and split-payment-complete events. Invites are
 * labeled with a player count and completions with the amount due.
 */
using System.Collections.Generic;
using System.Linq;

using CyleRa.Business.Service;
using CyleRa.Social.ViewModels.Friends;

namespace CyleRa.Business.Util
{
  public static class ReservationInviteAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    public static void LogReservationInviteEvent(IList<FriendItem> selectedItems, bool isSplitPayment)
    {
      // Counts only selected friends whose InviteStatus has no value, e.g. 4 selected with 1
      // already holding a status gives "3 Golfer(s)". A null list counts as 0.
      int playerCount = selectedItems?.Where(x => !x.InviteStatus.HasValue).ToList()?.Count ?? 0;

      // if a split payment is not being processed, this is for an inviteToPlay event
      if (isSplitPayment)
        LogInviteToSplitPaymentEvent("Send Invite", playerCount);
      else
        LogInviteToPlayEvent("Send Invite", playerCount);
    }

    #region Curated Events

    public static void LogInviteToPlayEvent(string action, int playerCount)
    {
      Analytics.OnEvent("inviteToPlay", "Invite to Play", action, GetGolferCountLabel(playerCount));
    }

    public static void LogInviteToSplitPaymentEvent(string action, int playerCount)
    {
      Analytics.OnEvent("inviteToSplit", "Invite to Split Payment", action, GetGolferCountLabel(playerCount));
    }

    public static void LogCompletedSplitPaymentEvent(double amountDue)
    {
      Analytics.OnEvent("splitPaymentComplete", "Split Payment Complete", "Invite Accepted", GetAmountDueLabel(amountDue));
    }
    #endregion

    #region Helpers

    /// <summary>
    /// The label text is the same for one or many players, e.g. "1 Golfer(s)".
    /// </summary>
    private static string GetGolferCountLabel(int playerCount) => $"{playerCount} Golfer(s)";

    /// <summary>
    /// Uses default double formatting under the current culture, so 12.5 becomes "12.5".
    /// </summary>
    private static string GetAmountDueLabel(double amountDue) => $"{amountDue}";

    #endregion
  }
}
