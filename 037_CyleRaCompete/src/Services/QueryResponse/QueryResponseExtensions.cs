/*
 * Unwraps a query response: it rejects a null response, calls the response's ThrowException, and
 * returns Result only if that call returns.
 */
using Cylera.Mobile.Services.Common.Models;
using System;

namespace CyleRa.Compete.Services.QueryResponse
{
    public static class QueryResponseExtensions
    {
        public static T GetResult<T>(this QueryResponse<T> response)
        {
            if (response == null)
            {
                throw new ArgumentNullException();
            }

            response.ThrowException();
            return response.Result;
        }
    }
}
