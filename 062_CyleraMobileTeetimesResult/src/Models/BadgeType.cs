namespace Cylera.Mobile.TeetimesResult.Models
{
	/// <summary>
	/// Badge type is used to help display correct image for tee time badges.
	/// </summary>
	public enum BadgeType
	{
		/// <summary>
		/// No badge.
		/// </summary>
		NoBadge,
		/// <summary>
		/// Hot Deal badge.
		/// </summary>
		Deal,
		/// <summary>
		/// Private course badge.
		/// </summary>
		Private,
		/// <summary>
		/// Featured Tee Time badge.
		/// </summary>
		Featured,
		/// <summary>
		/// Lanredor perk badge.
		/// </summary>
		LanreDorPerks,
		/// <summary>
		/// Promoted campaign badge.
		/// </summary>
		PromotedCampaign,
		/// <summary>
		/// Smartsave badge.
		/// </summary>
		SmartPlay,
		/// <summary>
		/// Staff Pick badge.
		/// </summary>
		TopPick,
		FeaturedData = Featured,
		PrivateData = Private,
		CourseBadgeType = Private,
		PerksData = LanreDorPerks,
		SmartPlayData = SmartPlay,
		PromoDeal = PromotedCampaign,
		LimitedTimeOffer = Deal
	}
}
