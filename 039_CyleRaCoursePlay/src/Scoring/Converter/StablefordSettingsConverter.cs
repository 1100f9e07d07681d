/*
 * Stores StablefordSettings in JSON as its string form. Writing serializes ToString(); reading
 * deserializes the token, turns it into a string and passes it to StablefordSettings.TryParse.
 */
using CyleRa.CoursePlay.Scoring.Score;
using Newtonsoft.Json;
using System;

namespace CyleRa.CoursePlay.Scoring.Converter
{
	public class StablefordSettingsConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(StablefordSettings);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			object value = serializer.Deserialize(reader);
			if (value != null)
			{
				// The bool from TryParse is not checked; the out value is returned as it stands.
				StablefordSettings.TryParse(value.ToString(), out StablefordSettings result);
				return result;
			}

			return null;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// A null value is written as a JSON null through the null-conditional.
			serializer.Serialize(writer, value?.ToString());
		}
	}
}
