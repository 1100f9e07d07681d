/*
 * Error body shape read from failed store API responses to build an OnlineStoreApiException.
 */
namespace CyleRa.Business.Store.Models
{
    public class ErrorMessage
    {
        public int ErrorCode { get; set; }

        public string Message { get; set; }
    }
}
