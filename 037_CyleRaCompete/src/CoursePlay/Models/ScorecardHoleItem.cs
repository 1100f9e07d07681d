/*
 * Header cells for a scorecard's hole columns. The base item shows number, par and handicap from
 * the HoleDetail in Data. The OUT, IN and TOT subclasses replace the number with that label and
 * show no handicap, but keep the par text.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.CoursePlay.Models {
  public class ScorecardHoleItem : ViewItem<HoleDetail> {
    /// <summary>
    /// Each text is null when Data is null.
    /// </summary>
    public virtual string HoleNumberText => Data?.HoleNumber.ToString();
    public virtual string HoleParText => Data?.HolePar.ToString();
    public virtual string HoleHcpText => Data?.HoleHandicap.ToString();
	#region Initializers

	public ScorecardHoleItem() {
    }

	#endregion

  }

  public class ScorecardHoleOutItem : ScorecardHoleItem {
    public override string HoleNumberText => "OUT";
    public override string HoleHcpText => null;
	#region Initializers

	public ScorecardHoleOutItem() {
    }

	#endregion
  }

  public class ScorecardHoleInItem : ScorecardHoleItem {
    public override string HoleNumberText => "IN";
    public override string HoleHcpText => null;
	#region Initializers

	public ScorecardHoleInItem() {
    }

	#endregion
  }

  public class ScorecardHoleTotalItem : ScorecardHoleItem {
    public override string HoleNumberText => "TOT";
    public override string HoleHcpText => null;
	#region Initializers

	public ScorecardHoleTotalItem() {
    }

	#endregion
  }
}
