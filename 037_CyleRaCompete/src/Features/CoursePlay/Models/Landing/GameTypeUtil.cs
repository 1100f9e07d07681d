namespace CyleRa.Compete.Features.CoursePlay.Models
{
	public static class GameTypeUtil
	{
		/// <summary>
		/// The name a play home card shows for its game type.
		/// </summary>
		public static string GetName(GameType type)
		{
			switch (type)
			{
				case GameType.ClubMatch:
					return "Club Match";
				case GameType.Competition:
					return "Competition";
				case GameType.Wager:
					return "Wager";
				default:
					return "Casual Round";
			}
		}
	}
}
