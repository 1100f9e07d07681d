/*
 * A view item for creating a side-game challenge. It holds the chosen challenge type and variant,
 * the golfers involved, and a callback that receives this item and the built configuration when
 * saving.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Social.Models;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.CoursePlay.Models {
  public class CreateSideGameChallengeItem : ViewItem {
    public SideGameChallengeType ChallengeType { get; set; }
    public SideGameTemplateVariantItem SideGameItem { get; set; }
    public IList<CustomerProfileViewItem> GolferItems { get; set; }
    public Action<CreateSideGameChallengeItem, ChallengeConfigurationBase> SaveChallenge { get; set; }

	#region Initializers

	public CreateSideGameChallengeItem() {
    }

	#endregion
  }
}
