/*
 * Null-tolerant form of ConfigureResponse: a null request leaves the builder unchanged instead of
 * throwing.
 */
namespace CyleRa.Compete.Services.Wearables.Models
{
    public static class MessageBuilderExtensions
    {
        public static Message.Builder TryConfigureResponse(this Message.Builder builder, Message request)
        {
            if (request != null)
            {
                return builder.ConfigureResponse(request);
            }
            return builder;
        }
    }
}
