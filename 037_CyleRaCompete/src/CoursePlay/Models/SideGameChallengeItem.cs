/*
 * Shows a configured challenge by its title. The template variant id comes from the configuration,
 * or 0 if absent, and the icon comes from the linked variant item.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SideGameChallengeItem : ViewItem<ChallengeConfigurationBase> {
    public SideGameTemplateVariantItem SideGameItem { get; set; }
    public long TemplateVariantId => Data?.SideGameTemplateVariantId ?? 0;
    public string Name => Data?.ChallengeTitle;
    public string IconUrl => SideGameItem?.IconUrl;

	#region Initializers

	public SideGameChallengeItem() {
    }

	#endregion
  }
}
