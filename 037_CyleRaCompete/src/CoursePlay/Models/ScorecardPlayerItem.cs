/*
 * Display data for a player row on the scorecard, taken from the PlayerProfile in Data, plus flags
 * for whether to show the guest tooltip and animation.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.CoursePlay.Models {
  public class ScorecardPlayerItem : ViewItem<PlayerProfile> {
    public string UserPhotoUrl => Data?.PhotoUri;
    public string NameText => Data?.GetName();
    public string InitialsText => NameText?.Initials();
    public string GuestToolTipText => TextResource.ScorecardGuestTooltipText;
    /// <summary>
    /// Anyone who is not a Member counts as a guest, including when Data is null.
    /// </summary>
    public bool IsGuest => Data?.CustomerType != CustomerType.Member;
    public bool NeedToShowTooltip { get; set; }
    public bool NeedGuestAnimation { get; set; }

	#region Initializers

	public ScorecardPlayerItem() {
    }

	#endregion
  }
}
