/*
 * A setup row whose title is the shared add-golfer text resource.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SetupAddGolferItem : ViewItem {
    public string TitleText => TextResource.AddGolfer;

    #region Initializers

    public SetupAddGolferItem() {
    }

    #endregion
  }
}
