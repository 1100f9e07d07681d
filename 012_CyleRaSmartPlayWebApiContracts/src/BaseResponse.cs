/*
 * Holds a success flag and an error message, and defaults to success.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class BaseResponse
    {
        public BaseResponse(bool success = true, string errorMessage = null)
        {
            IsSuccessful = success;
            // A null message is stored as an empty string, so ErrorMessage starts non-null.
            ErrorMessage = errorMessage ?? string.Empty;
        }

        public bool IsSuccessful { get; set; }

        public string ErrorMessage { get; set; }
    }
}
