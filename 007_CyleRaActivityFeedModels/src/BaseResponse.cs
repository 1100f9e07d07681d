/*
 * Common success flag and error text, which the single-entry, entry-list and follows responses
 * extend.
 */
namespace CyleRa.ActivityFeed.Models
{
    public class BaseResponse
    {
        public bool IsSuccessful { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Unlike the derived factories, success must be passed explicitly; a null error message
        /// becomes an empty string.
        /// </summary>
        public static BaseResponse Create(bool success, string errorMessage = null)
        {
            return new BaseResponse
            {
                IsSuccessful = success,
                ErrorMessage = errorMessage ?? string.Empty
            };
        }
    }
}
