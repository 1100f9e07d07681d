/*
 * The friend form of Player: it accepts only text containing "|f:", copies the id and handicap
 * from the base parse, and writes back with the "|f:" prefix.
 */
using System.Text.RegularExpressions;

namespace CyleRa.CoursePlay.Scoring.Model
{
	public class PlayerFriend : Player
	{
		protected const string patternPlayerFriend = "\\|f:.+";

		public static bool TryParse(string s, out Player result)
		{
			try
			{
				if (Regex.IsMatch(s, patternPlayerFriend) && Player.TryParse(s, out Player player))
				{
					result = new PlayerFriend
					{
						Id = player.Id,
						Handicap = player.Handicap
					};
					return true;
				}
			}
			catch { }

			result = null;
			return false;
		}

		public override string ToString()
		{
			// For example, id 7 with handicap 0 gives "|f:7:0".
			return Team.TeamItemSeparator + "f:" + base.ToString();
		}
	}
}
