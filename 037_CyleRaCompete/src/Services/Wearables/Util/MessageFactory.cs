/*
 * Parses a JSON string into a Message using the shared MessageExtensions serializer settings. It
 * returns null instead of throwing when parsing fails for any reason.
 */
using CyleRa.Compete.Services.Wearables.Models;
using Newtonsoft.Json;

namespace CyleRa.Compete.Services.Wearables.Util
{
    public static class MessageFactory
    {
        public static Message FromJson(string jsonString)
        {
            try
            {
                var message = JsonConvert.DeserializeObject<Message>(jsonString, MessageExtensions.SerializerSettings);
                return message;
            }
            catch
            {
                return null;
            }
        }
    }
}
