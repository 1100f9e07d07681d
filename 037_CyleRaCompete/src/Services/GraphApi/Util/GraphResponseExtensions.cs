/*
 * Reads the success flag and the user-facing error message from a graph response's ResultMetadata;
 * BaseGraphService relies on these to classify replies.
 */
using System;
using System.Linq;
using CyleRa.Compete.Errors;
using Golf.Abstractions;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class GraphResponseExtensions
    {
        public static bool IsSuccess(this ResponseBase response)
        {
            if (response?.ResultMetadata is null)
                return false;
            
            return response.ResultMetadata.ResponseType == ResponseType.Success;
        }
        /// <summary>
        /// A non-success or null response yields a GeneralException, whose message is null when no
        /// user-friendly detail exists; a success yields null.
        /// </summary>
        public static Exception TryGetResponseError(this ResponseBase response)
        {
            if (!response.IsSuccess())
            {
                var responseMessage = response?.ResultMetadata?.GetErrorMessage();
                return new GeneralException(message: responseMessage);
            }

            return null;
        }
        /// <summary>
        /// Only the first detail flagged IsUserFriendly is used, and the others are ignored.
        /// </summary>
        public static string GetErrorMessage(this ResponseResult responseResult) => responseResult?.ErrorDetails?.FirstOrDefault(x => x.IsUserFriendly)?.ErrorMessage;
    }
}
