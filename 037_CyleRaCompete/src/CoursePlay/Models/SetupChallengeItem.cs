/*
 * Display data for one challenge during setup. The title and buy-in come from the Challenge in
 * Data, the icon comes from the attached side game, and the invite status is turned into a label.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SetupChallengeItem : ViewItem<Challenge> {
    public CasualPlaySideGameDetail SideGame { get; set; }
    public string IconUrl => SideGame?.GetIconUrl();
    public string TitleText => Data?.Title;
    public string BuyInAmountText => Data?.TotalBuyInAmount.GetStringValue();
    public ChallengeInviteStatus? InviteStatus { get; set; }

    public string InviteStatusText {
      get {
        // Only Declined and Accepted get their own label. Null and every other status show
        // PENDING.
        if (InviteStatus != null) {
          switch (InviteStatus) {
            case ChallengeInviteStatus.Declined: return "DECLINED";
            case ChallengeInviteStatus.Accepted: return "ACCEPTED";
          }
        }
        return "PENDING";
      }
    }

	#region Initializers

	public SetupChallengeItem() {
    }

	#endregion
  }
}
