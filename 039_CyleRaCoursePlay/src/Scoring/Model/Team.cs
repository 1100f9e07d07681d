/*
 * Reads and writes a team as "t", the team id, then one "|f:" or "|u:" entry per player. TryParse
 * strips whitespace, matches the team pattern and passes each captured player entry to
 * PlayerFriend, then to PlayerUser. ToString rebuilds the same form from the players' own ToString
 * output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyleRa.CoursePlay.Scoring.Score;

namespace CyleRa.CoursePlay.Scoring.Model
{
	public class Team : ITeam
	{
		public const string TeamItemSeparator = "|";
		public const string TeamItemLetter = "t";
		public const string TeamDataSeparator = ":";
		public const string TeamSeparator = ",";

		const string patternTeamId = "t(?<teamId>\\d+)";
		const string patternPlayers = "(?<players>\\|(f|u){1}:\\d+(:\\d+(.\\d+)?)?)";

		/// <summary>
		/// One team id followed by one or more player entries; because the players group repeats,
		/// each entry is kept as its own capture.
		/// </summary>
		static string PatternTeam
		{
			get
			{
				return "t(?<teamId>\\d+)((?<players>\\|(f|u){1}:\\d+(:\\d+(.\\d+)?)?))+";
			}
		}

		public int Id { get; set; }

		public IList<IPlayer> Players { get; set; }

		public static bool TryParse(string s, out Team result)
		{
			try
			{
				// Whitespace is removed first, so "t1 | u:5" still matches.
				s = Regex.Replace(s, @"\s+", string.Empty);

				var getTeam = new Regex(PatternTeam);
				var matchTeam = getTeam.Match(s);

				// The bool is ignored: with no match the id is 0 and the player list is empty, yet
				// the method still returns true.
				int.TryParse(matchTeam.Groups["teamId"].Value, out int teamId);
				var team = new Team
				{
					Id = teamId,
					Players = new List<IPlayer>()
				};

				var players = matchTeam.Groups["players"].Captures;
				// Captures holds every repetition of the group; for example, "t3|u:5:10|f:7" gives
				// "|u:5:10" and "|f:7".
				for (var i = 0; i < players.Count; i++)
				{
					var playerValue = players[i].Value;
					// The friend form is tried first, and an entry that neither form accepts is
					// dropped.
					if (PlayerFriend.TryParse(playerValue, out Player player))
					{
						team.Players.Add(player);
					}
					else if (PlayerUser.TryParse(playerValue, out Player userPlayer))
					{
						team.Players.Add(userPlayer);
					}
				}

				result = team;
				return true;
			}
			catch { }

			result = null;
			return false;
		}

		public override string ToString()
		{
			var playersValue = string.Empty;
			if (Players?.Count > 0)
			{
				playersValue = string.Join(string.Empty, Players.Select(p => p.ToString()));
			}

			// For example, Id 3 with those two players gives "t3|u:5:10|f:7:0".
			return $"{TeamItemLetter}{Id}{playersValue}";
		}
	}
}
