/*
 * A Json.NET converter base that writes a T as a JSON string through Convert and reads it back
 * through Parse, so subclasses supply only those two mappings.
 */
using CyleRa.CoursePlay.Service.Refit.Converters;
using Newtonsoft.Json;
using System;

namespace CyleRa.CoursePlay.Service.Refit.Converters
{
	public abstract class StringStatsEnumConverter<T> : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(T);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			var str = Convert((T)value);

			writer.WriteValue(str);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			// A null token casts fine, but a non-string token value throws here.
			var value = (string)reader.Value;

			return Parse(value);
		}

		public abstract T Parse(string value);

		public abstract string Convert(T value);
	}
}
