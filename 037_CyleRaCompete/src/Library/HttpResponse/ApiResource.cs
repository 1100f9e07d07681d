/*
 * Fetches HTTP resources with ETag-based revalidation and caches their deserialized bodies by key.
 * A caller first calls GetApiResponse, whose callback receives the cached ETag, or null, and sends
 * the request. The response is then status-checked, its ETag header read and its JSON body
 * deserialized. The caller next passes that response to TryGetResource, which stores 200 responses
 * and serves cached data for 304 responses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Refit;

namespace CyleRa.Compete.Library.HttpResponse
{
    public class ApiResource<T>
    {
        public string ETag { get; set; }

        public T Data { get; set; }
    }

    public class ApiResponse<T> : ApiResource<T>
    {
        public HttpStatusCode StatusCode { get; set; }
    }

    public class HttpResourceCache<TKey, TValue> where TValue : class
    {
        /// <summary>
        /// Concurrent map from resource key to the last stored ETag and data.
        /// </summary>
        protected System.Collections.Concurrent.ConcurrentDictionary<TKey, ApiResource<TValue>> Cache { get; }

        public HttpResourceCache()
        {
            Cache = new System.Collections.Concurrent.ConcurrentDictionary<TKey, ApiResource<TValue>>();
        }

        /// <summary>
        /// The callback must issue the request itself; this method only supplies the ETag and
        /// converts the result. Statuses other than 2xx and 304 surface as a Refit ApiException
        /// thrown from the awaited task.
        /// </summary>
        public async Task<ApiResponse<TValue>> GetApiResponse(TKey resourceId, Func<string, Task<HttpResponseMessage>> taskFunc)
        {
            if (taskFunc == null)
            {
                throw new ArgumentNullException(nameof(taskFunc));
            }

            Cache.TryGetValue(resourceId, out var resource);
            var eTag = resource?.ETag;

            var responseMessage = await taskFunc?.Invoke(eTag);
            var apiResponse = await GetApiResponse(responseMessage);

            return apiResponse;
        }

        /// <summary>
        /// Returns true only for 200, which is stored with TryAdd, leaving any existing entry for
        /// the key in place. For 304 it returns false but outputs the cached data, or null when
        /// nothing is cached. Every other status outputs null.
        /// </summary>
        public bool TryGetResource(TKey resourceId, ApiResponse<TValue> apiResponse, out TValue responseData)
        {
            if (apiResponse == null)
            {
                throw new ArgumentNullException(nameof(apiResponse));
            }

            switch (apiResponse.StatusCode)
            {
                case HttpStatusCode.OK:
                    Cache.TryAdd(resourceId, apiResponse);
                    responseData = apiResponse.Data;
                    return true;

                case HttpStatusCode.NotModified:
                    Cache.TryGetValue(resourceId, out var resource);
                    responseData = resource?.Data;
                    return false;

                default:
                    responseData = default(TValue);
                    return false;
            }
        }

        /// <summary>
        /// A body that is empty or fails to deserialize yields default data rather than an error,
        /// as with a 304 that carries no body.
        /// </summary>
        protected async Task<ApiResponse<TValue>> GetApiResponse(HttpResponseMessage responseMessage)
        {
            if (responseMessage == null)
            {
                throw new ArgumentNullException(nameof(responseMessage));
            }

            var statusCode = responseMessage.StatusCode;
            if (!IsSuccessStatusCode(statusCode))
            {
                var exception = await ApiException.Create(responseMessage.RequestMessage, responseMessage.RequestMessage?.Method, responseMessage, new RefitSettings());
                throw exception;
            }

            // Get the ETag from the resposnse, or null if not found
            responseMessage.Headers.TryGetValues("ETag", out var values);
            var tag = values?.FirstOrDefault();

            TValue data;
            try
            {
                data = await responseMessage?.DeserializeObject<TValue>();
            }
            catch (Exception /* ignored */)
            {
                data = default(TValue);
            }

            return new ApiResponse<TValue>
            {
                ETag = tag,
                Data = data,
                StatusCode = statusCode,
            };
        }

        /// <summary>
        /// For example, 204 passes, 304 passes as a special case, and 302 and 404 fail.
        /// </summary>
        protected bool IsSuccessStatusCode(HttpStatusCode statusCode)
        {
            int num = (int)statusCode;
            var result = num >= 200 && num <= 299;
            return result || statusCode == HttpStatusCode.NotModified;
        }
    }

    public static class HttpResponseMessageExtensions
    {
        /// <summary>
        /// Reads the body as a string and parses it with Json.NET; an empty or null body throws
        /// JsonException.
        /// </summary>
        public static async Task<T> DeserializeObject<T>(this HttpResponseMessage responseMessage)
        {
            string body = await responseMessage?.Content?.ReadAsStringAsync();
            if (string.IsNullOrEmpty(body))
            {
                throw new JsonException("Unable to deserialize empty JSON payload");
            }
            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
