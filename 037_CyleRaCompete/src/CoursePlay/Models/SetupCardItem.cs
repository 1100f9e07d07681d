/*
 * A setup card holding a course image URL and the list of row items shown within it.
 */
using CyleRa.Compete.Base.Models;
using System.Collections.Generic;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SetupCardItem : ViewItem {
    public string CourseImageUrl { get; set; }
    public IList<ViewItem> RoundSetupItems { get; set; }

    #region Initializers

    public SetupCardItem() {
    }

    #endregion
  }
}
