/*
 * Display data for one golfer's score row. The name and initials come from the customer in Data,
 * while the photo, score text, score image and action text are set by whoever builds the row.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.CoursePlay.Models {
  public class GolferScoreItem : ViewItem<CustomerBase> {
    public string NameText => Data?.GetName();
    public string InitialsText => NameText?.FormatNameInitials();
    public string UserPhotoUrl { get; set; }
    public string ScoreText { get; set; }
    public ScoreImage ScoreImage { get; set; }

    public string ActionText { get; set; }

	#region Initializers

	public GolferScoreItem() {
    }

	#endregion
  }
}
