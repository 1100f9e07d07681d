using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cylera.Notifications.Model
{
    /// <summary>
    /// Reads Data as the payload class named by NotificationType ("FriendRequest" reads as
    /// CustomerNotificationFriendRequest); an unknown type leaves the plain payload.
    /// </summary>
    public class CustomerNotificationResponseConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(CustomerNotificationResponse);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            var data = json.GetValue("Data", StringComparison.OrdinalIgnoreCase);
            json.Remove("Data");
            json.Remove("data");

            var response = new CustomerNotificationResponse();
            using (var jsonReader = json.CreateReader())
            {
                serializer.Populate(jsonReader, response);
            }

            if (data != null && data.Type == JTokenType.Object)
            {
                var dataType = Type.GetType($"{typeof(CustomerNotificationData).Namespace}.CustomerNotification{response.NotificationType}")
                    ?? typeof(CustomerNotificationData);
                if (!typeof(CustomerNotificationData).IsAssignableFrom(dataType))
                {
                    dataType = typeof(CustomerNotificationData);
                }
                response.Data = (CustomerNotificationData)data.ToObject(dataType, serializer);
            }

            return response;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
