/*
 * Checks profile text against an obscenity filter service and returns a pass flag and a count. It
 * also supplies overridable defaults for turning exceptions into an API error message and a list
 * of field errors. A nested exception type pairs an HTTP status code with a caught exception.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.Utils;
using Splat;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class BaseProfileValidationService
    {
        protected readonly IObscenityFilterService obscenityFilterService;

        public BaseProfileValidationService(IObscenityFilterService obscenityFilterService)
        {
            this.obscenityFilterService = obscenityFilterService ?? throw new ArgumentNullException(nameof(obscenityFilterService));
        }

        /// <summary>
        /// Null or empty text returns (true, 0) without calling the service. A null evaluation
        /// result also counts as passed with a count of 0.
        /// </summary>
        public virtual async Task<(bool, int)> CheckObscenityFilter(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return (true, 0);
            }

            var filterEvaluationResult = await obscenityFilterService.EvaluateText(text, null);
            return (filterEvaluationResult?.Passed ?? true, filterEvaluationResult?.Count ?? 0);
        }

        /// <summary>
        /// The base version reports no API error: it returns false with an empty message and an
        /// empty field list, and subclasses can override it.
        /// </summary>
        public virtual bool IsApiError(Exception error, out string message, out IList<UserProfileField> errors)
        {
            message = "";
            errors = new List<UserProfileField>();

            return false;
        }

        public class HandledApiException : Exception
        {
            public HttpStatusCode StatusCode { get; private set; }

            /// <summary>
            /// Keeps the wrapped exception's message and sets it as the inner exception.
            /// </summary>
            public HandledApiException(HttpStatusCode statusCode, Exception ex) : base(ex.Message, ex)
            {
                StatusCode = statusCode;
            }
        }
    }
}
