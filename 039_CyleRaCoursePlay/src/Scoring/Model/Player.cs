/*
 * Reads a player from the team text form and writes one back. Parsing takes the "|f:" or "|u:"
 * prefix, an integer id and an optional handicap. ToString emits only "id:handicap", and
 * PlayerFriend and PlayerUser add the prefix.
 */
using CyleRa.CoursePlay.Scoring.Score;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CyleRa.CoursePlay.Scoring.Model
{
    public class Player : IPlayer
    {
        /// <summary>
        /// For example, "|u:12:5.4" gives id 12 and handicap 5.4.
        /// </summary>
        const string patternPlayer = "\\|(f|u){1}:(?<id>\\d+)(:(?<handicap>\\d+(.\\d+)?))?";

        public int Id { get; set; }

        public double Handicap { get; set; }

        public string Name { get; set; }

        public ScoringGender Gender { get; set; }

		public string Email { get; set; }

        public string PhotoUrl { get; set; }

		public static bool TryParse(string s, out Player result)
		{
			try
			{
				var getPlayer = new Regex(patternPlayer);
				var matchPlayer = getPlayer.Match(s);
				var playerIdValue = matchPlayer.Groups["id"].Value;
				// The match result is not checked: a failed match leaves the group empty,
				// int.TryParse fails and the method returns false.
				if (int.TryParse(playerIdValue, out int playerId))
				{
					var player = new Player
					{
						Id = playerId
					};

					var playerHandicapValue = matchPlayer.Groups["handicap"].Value;
					// The invariant culture makes "5.4" parse the same under any locale. Without a
					// handicap group, Handicap stays 0.
					if (double.TryParse(playerHandicapValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double playerHandicap))
					{
						player.Handicap = playerHandicap;
					}

					result = player;
					return true;
				}
			}
			catch { }

			result = null;
			return false;
		}

		public override string ToString()
		{
			// For example, Id 12 and Handicap 5.4 give "12:5.4"; Invariant keeps the decimal point
			// that the parser expects.
			return FormattableString.Invariant($"{Id}{Team.TeamDataSeparator}{Handicap}");
		}
	}
}
