using Newtonsoft.Json.Linq;
using Refit;

namespace CyleRa.Compete.Util
{
    public static class ExceptionUtil
    {
        /// <summary>
        /// The message of an API error's body: its "message" field when the body is a JSON object
        /// that has one, otherwise the body as sent.
        /// </summary>
        public static string GetContentMessage(ApiException exception)
        {
            var content = exception?.Content;
            if (string.IsNullOrWhiteSpace(content)) return exception?.Message;

            try
            {
                var message = (JToken.Parse(content) as JObject)?.GetValue("message", System.StringComparison.OrdinalIgnoreCase);
                if (message?.Type == JTokenType.String) return message.ToString();
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
            }

            return content;
        }
    }
}
