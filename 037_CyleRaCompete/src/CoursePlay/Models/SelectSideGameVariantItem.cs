/*
 * A selectable row showing a side-game variant's name, which is null when Data is null.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SelectSideGameVariantItem : ViewItem<SideGameTemplateVariantItem> {
    public string Name => Data?.Name;

	#region Initializers

	public SelectSideGameVariantItem() {
    }

	#endregion
  }
}
