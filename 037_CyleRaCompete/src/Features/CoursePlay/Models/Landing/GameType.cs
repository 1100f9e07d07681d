namespace CyleRa.Compete.Features.CoursePlay.Models
{
	/// <summary>
	/// The kind of game a play home card stands for; it picks the card's layout and colours.
	/// </summary>
	public enum GameType
	{
		Casual,
		ClubMatch,
		Competition,
		Wager
	}
}
