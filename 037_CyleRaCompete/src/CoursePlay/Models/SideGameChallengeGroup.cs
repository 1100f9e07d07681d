/*
 * Groups side-game variants under one challenge type with a description.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SideGameChallengeGroup : ViewGroup<SideGameTemplateVariantItem> {
    public SideGameChallengeType ChallengeType { get; set; }
    public string Description { get; set; }
  }
}
