using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
	/// <summary>
	/// A wager invite to review before joining a round: the side game, its challenge and the
	/// golfer's answer (accepted until switched off).
	/// </summary>
	public class SideGameChallenge
	{
		public CasualPlaySideGameDetail SideGame { get; set; }
		public Challenge Challenge { get; set; }
		public SideGameTemplateSummary SideGameTemplateSummary { get; set; }
		public string StageDetails { get; set; }
		public string TotalAmountDescriptionText { get; set; }
		public bool IsAccepted { get; set; } = true;
		public Action OnMoreInfoAction { get; set; }
	}
}
