/*
 * Wraps one HoleScore as a scorecard cell, turning its gross, net and points values into text and
 * images. Defaults apply when Data is null. The subclasses add no members and differ only by type.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.Models {
  public class ScorecardScoreItem : ViewItem<HoleScore> {
    public bool IsReadonly { get; set; } = true;
    public int? PlayerRoundId { get; set; }
    public bool IsNext { get; set; }
    public bool IsSelected { get; set; }
    public bool IsEditable { get; set; }
    public int HoleNumber => Data?.HoleNumber ?? 0;
    /// <summary>
    /// A hole counts as scored only when its gross score is above zero. Net and points pass this
    /// flag to ScorecardUtil, while gross always passes false.
    /// </summary>
    public bool HasScore => (Data?.GrossScore ?? 0) > 0;
    /// <summary>
    /// Read-only cells also appear editable, and IsReadonly starts true.
    /// </summary>
    public bool AppearsEditable => IsReadonly || IsEditable;
    public int StrokeAjustments => Data?.StrokeAdjustment ?? 0;
    public string GrossScoreText => ScorecardUtil.GetStringValue(Data?.GrossScore, false);
    public ScoreImage GrossScoreImage => Data?.GrossScoreImage ?? ScoreImage.None;
    public string NetScoreText => ScorecardUtil.GetStringValue(Data?.NetScore, HasScore);
    public ScoreImage NetScoreImage => Data?.NetScoreImage ?? ScoreImage.None;
    public string StablefordScoreText => ScorecardUtil.GetStringValue(Data?.PointsScore, HasScore);

	#region Initializers

	public ScorecardScoreItem() {
    }

	#endregion
  }

  public class ScorecareNullScoreItem : ScorecardScoreItem {
	#region Initializers

	public ScorecareNullScoreItem() {
    }

	#endregion
  }

  public class ScorecardScoreOutInItem : ScorecardScoreItem {
	#region Initializers

	public ScorecardScoreOutInItem() {
    }

	#endregion
  }

  public class ScorecardScoreTotalItem : ScorecardScoreItem {
	#region Initializers

	public ScorecardScoreTotalItem() {
    }

	#endregion
  }
}
