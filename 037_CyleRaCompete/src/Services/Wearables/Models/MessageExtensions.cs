using System;
using Newtonsoft.Json;

namespace CyleRa.Compete.Services.Wearables.Models
{
    /// <summary>
    /// The command travels as its enum's number and the payload as JSON text.
    /// </summary>
    public static class MessageExtensions
    {
        public static JsonSerializerSettings SerializerSettings { get; } = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
        };

        public static bool TryGetCommand<T>(this Message message, out T command) where T : struct, Enum
        {
            command = default(T);
            if (message?.Command == null || !Enum.IsDefined(typeof(T), message.Command.Value))
            {
                return false;
            }

            command = (T)Enum.ToObject(typeof(T), message.Command.Value);
            return true;
        }

        public static bool TryGetPayload<T>(this Message message, out T payload) where T : class
        {
            payload = null;
            if (string.IsNullOrEmpty(message?.Payload))
            {
                return false;
            }

            try
            {
                payload = JsonConvert.DeserializeObject<T>(message.Payload, SerializerSettings);
                return payload != null;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        /// <summary>
        /// The payload read as T, or null when there is none or it does not read as T.
        /// </summary>
        public static T GetPayload<T>(this Message message) where T : class
        {
            message.TryGetPayload(out T payload);
            return payload;
        }

        public static bool TrySetPayload<T>(this Message message, T payload) where T : class
        {
            try
            {
                message.Payload = payload == null ? null : JsonConvert.SerializeObject(payload, SerializerSettings);
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }
}
