/*
 * Models side-game templates for selection lists. It provides groups of templates per category,
 * template rows built from a summary, and variant rows that point back to their template. Text
 * properties fall back to empty strings and ids to 0 when Data is null.
 */
using System;
using System.Collections.Generic;

using CyleRa.Compete.Base;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SideGameTemplateGroup : ViewGroup<SideGameTemplateItem>{
	#region Initializers

	public SideGameTemplateGroup() {
    }

	/// <summary>
	/// One group per side-game category, titled with the category's name.
	/// </summary>
	public SideGameTemplateGroup(int category, List<SideGameTemplateItem> items) {
		// The int is cast to SideGameCategory, so even a value the enum does not define still
		// casts and is passed to GetCategoryName.
		Title = ((SideGameCategory)category).GetCategoryName();
		Items = items;
    }

	#endregion
  }

  public class SideGameTemplateItem : ViewItem<SideGameTemplateSummary> {
    public int TemplateId => Data?.SideGameTemplateId ?? 0;
    public string Name => Data?.Name ?? string.Empty;
    public string ShortDescription => Data?.Description ?? string.Empty;
    public string IconUrl => Data?.IconUrl;
    public bool Selected { get; set; }
    public List<SideGameTemplateVariantItem> Variants { get; set; }
	#region Initializers

	public SideGameTemplateItem() {
    }

	#endregion
  }

  public class SideGameTemplateVariantItem : ViewItem<SideGameTemplateVariantSummary> {
    public int TemplateId => Data?.SideGameTemplateId ?? 0;
    public int TemplateVariantId => Data?.SideGameTemplateVariantId ?? 0;
    public string Name => Data?.DisplayName ?? string.Empty;
    public string ShortDescription => Data?.Description ?? string.Empty;
    public string StageDetails => Data?.GetStageDetails() ?? string.Empty;
    public string GameFormatText => Data?.GameFormatId.GetName() ?? string.Empty;
    public string IconUrl { get; set; }

    public bool Selected { get; set; }

    /// <summary>
    /// The variant holds its template only through a weak reference, so it does not keep the
    /// template alive. SideGameItem returns whatever GetTargetOrDefault yields, and is null when no
    /// reference is set.
    /// </summary>
    public WeakReference<SideGameTemplateItem> SideGameItemRef { get; set; }
    public SideGameTemplateItem SideGameItem => SideGameItemRef?.GetTargetOrDefault();

    public string DisplayName { get; internal set; }

    /// <summary>
    /// Hands the template to the handler through IfNotNull, and does nothing when no reference was
    /// set.
    /// </summary>
    public void WithSideGameItem(System.Action<SideGameTemplateItem> handler) {
      SideGameItemRef?.IfNotNull(handler);
    }

	#region Initializers

	public SideGameTemplateVariantItem() {
    }

	#endregion
  }
}
