/*
 * Summarises one player's scorecard for display. The caller sets the total, which ScorecardUtil
 * formats with its second flag true. The names come from the scorecard's player, and the total
 * never shows a score image.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Models {
  public class PlayerScoresItem : ViewItem<PlayerScorecard> {
    public int ScoreTotal { get; set; }
    public string ScoreLabel { get; set; }
    public string UserPhotoUrl { get; set; }
    public string NameText => Data?.Player?.GetName();
    public string InitialsText => NameText?.Initials();
    public string ScoreTotalText => ScorecardUtil.GetStringValue(ScoreTotal, true);
    public ScoreImage ScoreTotalImage => ScoreImage.None;

	#region Initializers

	public PlayerScoresItem() {
    }

	#endregion
  }
}
