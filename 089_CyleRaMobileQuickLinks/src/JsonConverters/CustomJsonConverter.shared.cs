/*
 * Base for Json.NET converters that choose a concrete subclass of T from the incoming JSON object
 * before filling it. ReadJson buffers the object into a JObject, asks the derived Create for an
 * empty instance, then has the serializer populate that instance from a reader over the buffered
 * object. CanWrite is false, so Json.NET serializes these types normally instead of calling
 * WriteJson.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyleRa.Mobile.QuickLinks.JsonConverters
{
    public abstract class CustomJsonConverter<T> : JsonConverter
    {
        public override bool CanRead => true;

        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).GetTypeInfo().IsAssignableFrom(objectType.GetTypeInfo());
        }


        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null maps to a null result here, because JObject.Load expects an object
            // token.
            if (reader.TokenType == JsonToken.Null)
                return null;

            var jObject = JObject.Load(reader);

            var target = Create(objectType, jObject);

            // The replay reader copies the outer reader's culture and date and float settings so
            // that values parse the same way they would have without buffering.
            var jTokenReader = jObject.CreateReader();
            jTokenReader.Culture = reader.Culture;
            jTokenReader.DateParseHandling = reader.DateParseHandling;
            jTokenReader.DateTimeZoneHandling = reader.DateTimeZoneHandling;
            jTokenReader.FloatParseHandling = reader.FloatParseHandling;

            serializer.Populate(jTokenReader, target);
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }

        protected abstract T Create(Type objectType, JObject jObject);
    }
}
