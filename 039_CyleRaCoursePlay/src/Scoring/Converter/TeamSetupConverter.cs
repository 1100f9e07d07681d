/*
 * Stores a list of teams in JSON as one string. On write, each Team's ToString() is joined with
 * Team.TeamSeparator; on read, the string is split on that separator and parsed team by team.
 */
using CyleRa.CoursePlay.Scoring.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyleRa.CoursePlay.Scoring.Converter
{
	public class TeamSetupConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(IList<Team>);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			object value = serializer.Deserialize(reader);
			if (value != null)
			{
				TryParse(value.ToString(), out IList<Team> result);
				return result;
			}

			return null;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// If value is not a list of teams, values is null and value is serialized unchanged.
			var values = (value as IList<Team>)?.Select(v => v.ToString());
			if (values != null)
			{
				value = string.Join(Team.TeamSeparator, values);
			}

			serializer.Serialize(writer, value);
		}

		public static bool TryParse(string s, out IList<Team> result)
		{
			try
			{
				// Regex.Split treats the separator as a pattern, and a comma has no special
				// meaning in one. For example, "t1|u:5:10,t2|f:7" splits into two items.
				string[] teamValue = Regex.Split(s, Team.TeamSeparator);
				var list = new List<Team>();
				foreach (var item in teamValue)
				{
					// An item that Team.TryParse rejects is skipped without failing the whole
					// list.
					if (Team.TryParse(item, out Team team))
					{
						list.Add(team);
					}
				}

				// False is returned only when no team was added or an exception was caught.
				if (list.Count > 0)
				{
					result = list;
					return true;
				}
			}
			catch { }

			result = null;
			return false;
		}
	}
}
