/*
 * A small set of map overlay items. Every item carries a coordinate and a hidden flag, pins add
 * nothing more, and labels add title and subtitle text. The GPS subclasses add no members, so they
 * differ from their bases only by type.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.CoursePlay.Models {

  public abstract class MapItem : ViewItem {
    public bool Hidden { get; set; }
    /// <summary>
    /// Unlike Hidden, this is a public field rather than a property.
    /// </summary>
    public Coordinate Coordinate;

    protected MapItem() : base() {
    }
  }

  public class MapPinItem : MapItem {

    #region Initializers

    public MapPinItem() {
    }

    #endregion

  }

  public class MapLabelItem : MapItem {
    public string TitleText { get; set; }
    public string SubtitleText { get; set; }

    #region Initializers

    public MapLabelItem() {
    }

    #endregion
  }

  public class GpsHolePinItem : MapPinItem {

    #region Initializers

    public GpsHolePinItem() {
    }

    #endregion
  }

  public class GpsCenterPinItem : MapPinItem {

    #region Initializers

    public GpsCenterPinItem() {
    }

    #endregion
  }


  public class GpsShotPinItem : MapPinItem {

    #region Initializers

    public GpsShotPinItem() {
    }

    #endregion
  }

  public class GpsCenterFrontLabelItem : MapLabelItem {

    #region Initializers

    public GpsCenterFrontLabelItem() {
    }

    #endregion
  }

  public class GpsCenterBackLabelItem : MapLabelItem {

    #region Initializers

    public GpsCenterBackLabelItem() {
    }

    #endregion
  }
}
