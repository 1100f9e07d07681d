/*
 * The user form of Player: it accepts only text containing "|u:", copies the id and handicap from
 * the base parse, and writes back with the "|u:" prefix.
 */
using System.Text.RegularExpressions;

namespace CyleRa.CoursePlay.Scoring.Model
{
	public class PlayerUser : Player
	{
		protected const string patternPlayerUser = "\\|u:.+";

		public static bool TryParse(string s, out Player result)
		{
			try
			{
				if (Regex.IsMatch(s, patternPlayerUser) && Player.TryParse(s, out Player player))
				{
					result = new PlayerUser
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
			// For example, id 5 with handicap 10 gives "|u:5:10".
			return Team.TeamItemSeparator + "u:" + base.ToString();
		}
	}
}
