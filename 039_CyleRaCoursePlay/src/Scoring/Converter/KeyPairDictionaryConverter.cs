/*
 * A Json.NET converter for two closed KeyPairDictionary types, both keyed by KeyPair<int, int>,
 * with int or string values. Writing serializes the dictionary as a list from ToList. Reading
 * deserializes a list of key/value pairs and rebuilds a new dictionary by assigning each entry
 * through the indexer, in list order. A null list, or any other target type, reads as null.
 */
using CyleRa.CoursePlay.Scoring.Score;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.CoursePlay.Scoring.Converter
{
	public class KeyPairDictionaryConverter : JsonConverter
	{
		/// <summary>
		/// These cached types are compared by exact equality in CanConvert and ReadJson, so other
		/// type arguments and subclasses are not converted.
		/// </summary>
		private readonly Type typeIntIntInt = typeof(KeyPairDictionary<int, int, int>);
		private readonly Type typeIntIntString = typeof(KeyPairDictionary<int, int, string>);

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeIntIntInt || objectType == typeIntIntString;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (objectType == typeIntIntInt)
			{
				var value = serializer.Deserialize(reader, typeof(IList<KeyValuePair<KeyPair<int, int>, int>>));
				if (value != null)
				{
					var list = value as IList<KeyValuePair<KeyPair<int, int>, int>>;
					var newDict = new KeyPairDictionary<int, int, int>();
					foreach (var item in list)
					{
						newDict[item.Key] = item.Value;
					}
					return newDict;
				}
			}
			else if (objectType == typeIntIntString)
			{
				var value = serializer.Deserialize(reader, typeof(IList<KeyValuePair<KeyPair<int, int>, string>>));
				if (value != null)
				{
					var list = value as IList<KeyValuePair<KeyPair<int, int>, string>>;
					var newDict = new KeyPairDictionary<int, int, string>();
					foreach (var item in list)
					{
						newDict[item.Key] = item.Value;
					}
					return newDict;
				}
			}

			return null;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// A value of neither dictionary type makes this method write nothing.
			if (value is KeyPairDictionary<int, int, int>)
			{
				var dict = value as KeyPairDictionary<int, int, int>;
				var list = dict?.ToList();
				serializer.Serialize(writer, list);
			}
			else if (value is KeyPairDictionary<int, int, string>)
			{
				var dict = value as KeyPairDictionary<int, int, string>;
				var list = dict?.ToList();
				serializer.Serialize(writer, list);
			}
		}
	}
}
