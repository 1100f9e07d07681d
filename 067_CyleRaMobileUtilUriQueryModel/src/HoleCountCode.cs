namespace CyleRa.Mobile.Util.UriQuery.Model
{
	/// <summary>
	/// The hole counts a search link's "holes" value codes (the play-nine route sets 1); any other
	/// value leaves the facility's own count.
	/// </summary>
	public static class HoleCountCode
	{
		public const int NineHoles = 1;

		public const int EighteenHoles = 2;
	}
}
