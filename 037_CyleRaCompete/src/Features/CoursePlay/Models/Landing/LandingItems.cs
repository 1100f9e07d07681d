using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.Features.CoursePlay.Models
{
	/// <summary>
	/// A section title on the play home screen.
	/// </summary>
	public class LandingViewTitleItem : ViewItem
	{
		public string TitleText { get; set; }
	}

	/// <summary>
	/// The create card: GameTypeList holds the round entry first and the competition entry second.
	/// </summary>
	public class CreateGameViewItem : ViewItem
	{
		public List<ViewItem> GameTypeList { get; set; }
	}

	/// <summary>
	/// One entry of the create card.
	/// </summary>
	public class GameTypeViewItem : ViewItem
	{
		public string Title { get; set; }
		public string Detail { get; set; }
		public string Description { get; set; }
	}

	/// <summary>
	/// An active round or competition card (a wager card when GameType is Wager).
	/// </summary>
	public class LandingRoundItem : ViewItem
	{
		public GameType GameType { get; set; }
		public string Detail { get; set; }
		public string Subtitle { get; set; }
		public string Description { get; set; }
		public string ActionText { get; set; }
		public string EndRoundText { get; set; }
		public Action EndRoundAction { get; set; }
	}

	/// <summary>
	/// A sponsor card: AdConfig.Url is the image shown.
	/// </summary>
	public class LandingAdItem : ViewItem
	{
		public Adds AdConfig { get; set; }
	}

	/// <summary>
	/// The set-up-your-round promo card.
	/// </summary>
	public class StartRoundItem : ViewItem
	{
	}
}
