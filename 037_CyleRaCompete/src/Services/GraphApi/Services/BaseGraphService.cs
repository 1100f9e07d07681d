/*
 * Wraps Refit-based graph calls so that callers get either the data or a surfaced error instead of
 * a raw response. ExecuteHttpRequest awaits the request delegate that a subclass supplies. It
 * turns a successful response into an HttpQueryResponse holding the data, and an unsuccessful one
 * into an HttpQueryResponse holding the error from TryGetResponseError. Exceptions are caught and
 * stored in the response rather than allowed to escape. GetHttpRequestResult then unwraps that
 * response through GetResult or ThrowException.
 */
using Golf.Abstractions;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.QueryResponse;
using Cylera.Mobile.Services.Common.Models;
using Refit;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public abstract class BaseGraphService
    {
        /// <summary>
        /// Builds the HttpQueryResponse first and leaves the choice between returning data and
        /// reporting an error to its GetResult.
        /// </summary>
        protected async Task<T> GetHttpRequestResult<T>(Func<Task<ResponseWrapper<T>>> httpRequestFunc)
        {
            var queryResponse = await ExecuteHttpRequest(httpRequestFunc);
            return queryResponse.GetResult();
        }

        /// <summary>
        /// Overload for calls whose reply has no body; ThrowException is how any error stored by
        /// ExecuteHttpRequest reaches the caller.
        /// </summary>
        protected async Task GetHttpRequestResult(Func<Task<EmptyResponse>> httpRequestFunc)
        {
            var queryResponse = await ExecuteHttpRequest(httpRequestFunc);
            queryResponse.ThrowException();
        }

        // The default behaviors for Refit are:
        //  Exceptions during serialization or deserialization of the request/response body types are propagated as well.
        //  HTTP error responses(4xx, 5xx) throw an ApiException via the declared async Task<> type.
        protected async Task<HttpQueryResponse<T>> ExecuteHttpRequest<T>(Func<Task<ResponseWrapper<T>>> httpRequestFunc)
        {
            try
            {
                var response = await httpRequestFunc?.Invoke();

                // IsSuccess needs non-null ResultMetadata with ResponseType Success, so a null
                // response or missing metadata follows the error path.
                if (response.IsSuccess())
                    return new HttpQueryResponse<T>(response.Data);

                return new HttpQueryResponse<T>(response.TryGetResponseError());
            }
            catch (ApiException httpEx)
            {
                // Keeps the status code from Refit's ApiException next to the exception, covering
                // 4xx and 5xx replies.
                return new HttpQueryResponse<T>(httpEx, httpEx.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                // HttpClient reports a timeout as a cancelled task, so the cancellation is stored
                // as a TimeoutException that wraps the original.
                return new HttpQueryResponse<T>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<T>(ex);
            }
        }

        /// <summary>
        /// Same flow as the generic overload; on success the HttpQueryResponse carries neither data
        /// nor an error.
        /// </summary>
        protected async Task<HttpQueryResponse> ExecuteHttpRequest(Func<Task<EmptyResponse>> httpRequestFunc)
        {
            try
            {
                var response = await httpRequestFunc?.Invoke();

                if (response.IsSuccess())
                    return new HttpQueryResponse();

                return new HttpQueryResponse(response.TryGetResponseError());
            }
            catch (ApiException httpEx)
            {
                return new HttpQueryResponse(httpEx, httpEx.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }
    }
}
